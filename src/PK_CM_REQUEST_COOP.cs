/// <summary>
/// Asks to join the production of a friend's coop table (the visited house's); the answer is
/// MC_REQUEST_COOP.
/// </summary>
public class PK_CM_REQUEST_COOP :PACKET
{
	public CUserIndex m_cUserIdx;
	public int Friend_UserKey;
	public int iCoopObjectKey;
	public int iItemID;

	public PK_CM_REQUEST_COOP()
	{
		ptcl = (int)PROTOCOL.CM_REQUEST_COOP;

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
