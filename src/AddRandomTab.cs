using UnityEngine;

/// <summary>
/// Friend-add tab of users the server recommends (CM_RECOMMEND_FRIEND); each showing, and the down
/// button, asks for a new set. The answer lists its users through Recv_Recommend_Friend.
/// </summary>
public class AddRandomTab : AddFriendBase
{
	/// <summary>
	/// byRecommend_Flag of CM_RECOMMEND_FRIEND: by level, or friend finding (this tab).
	/// </summary>
	const byte	RECOMMEND_LEVEL	= 0;
	const byte	RECOMMEND_FR	= 1;

	public override void Refresh(bool _IsReset)
	{
		base.Refresh(_IsReset);
		Send_Recommend();
	}

	public override void Next_Page()
	{
		Send_Recommend();
	}

	void Send_Recommend()
	{
		ClearList();

		PK_CM_RECOMMEND_FRIEND pk = new PK_CM_RECOMMEND_FRIEND();
		pk.byLevel			= (byte)Global.m_MyInfo.GetLevel();
		pk.byRecommend_Flag	= RECOMMEND_FR;
		pk.Send();
	}

	public void Recv_Recommend_Friend(int _UKey, string _ID)
	{
		AddScroll(_UKey, _ID, (int)Type.Random);
	}
}
