/// <summary>
/// Gives a rose item to the visited user.
/// </summary>
public class PK_CM_GIVE_ROSE :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iFriend_UKey;
	public int iRoseItemID;

	public PK_CM_GIVE_ROSE()
	{
		ptcl = (int)PROTOCOL.CM_GIVE_ROSE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iFriend_UKey);
		SetData (ref iRoseItemID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
