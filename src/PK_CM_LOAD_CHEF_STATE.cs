/// <summary>
/// Shop load chain, after the normal objects: the chefs' state in the shop being loaded.
/// </summary>
public class PK_CM_LOAD_CHEF_STATE :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iMove_UserKey;

	public PK_CM_LOAD_CHEF_STATE()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_CHEF_STATE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		iMove_UserKey = Global.Get_VisitedUserKey();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iMove_UserKey);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
