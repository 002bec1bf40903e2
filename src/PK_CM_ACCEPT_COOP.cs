/// <summary>
/// The owner accepts the coop that a friend asked for on one of the owner's tables; the answer is
/// MC_ACCEPT_COOP.
/// </summary>
public class PK_CM_ACCEPT_COOP :PACKET
{
	public CUserIndex m_cUserIdx;
	public int Friend_UserKey;
	public int iCoopObjectKey;
	public int iItemID;

	public PK_CM_ACCEPT_COOP()
	{
		ptcl = (int)PROTOCOL.CM_ACCEPT_COOP;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();

		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Send Friend_UserKey : " + Friend_UserKey + " / iCoopObjectKey : " + iCoopObjectKey + " / iItemID : " + iItemID);

		SetData (ref m_cUserIdx);
		SetData (ref Friend_UserKey);
		SetData (ref iCoopObjectKey);
		SetData (ref iItemID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
