using UnityEngine;

/// <summary>
/// Answer to CM_REQ_FACEBOOK_FRIEND_STATE: how many of that request's (up to ten) friends play. The
/// ten are counted as sent; the next ten go out while any remain, then the loading into GameMain goes on.
/// </summary>
public class PK_MC_REQ_FACEBOOK_FRIEND_STATE : PACKET
{
	public byte m_AnsCode;
	public byte m_byCount;

	public PK_MC_REQ_FACEBOOK_FRIEND_STATE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_byCount);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / Count : " + m_byCount);

		Global.m_Sent_Count_FB_Friends += 10;
		if (Global.m_Sent_Count_FB_Friends < Global.m_FB_Friends.Count)
		{
			Global.Send_Facebook_Friend_To_Server();
			return;
		}
		GameObject.Find("ui_login").GetComponent<C_ui_login>().SetState_LoadingBeforeGameMain_1();
	}
}
