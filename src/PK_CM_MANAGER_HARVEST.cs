/// <summary>
/// Collects the finished manager's harvest.
/// </summary>
public class PK_CM_MANAGER_HARVEST :PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_MANAGER_HARVEST()
	{
		ptcl = (int)PROTOCOL.CM_MANAGER_HARVEST;

		// The index is filled from Global.m_MyUserIndex when the packet is built, so it carries
		// the key held at that moment.
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
