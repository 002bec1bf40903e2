/// <summary>
/// Side-panel info of one user. m_Flag is an eFBI_Flag; m_Object_UKey names an object when the
/// flag needs one, else 0.
/// </summary>
public class PK_CM_LOAD_FRIEND_BASEINFO :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iFriend_UserKey;
	public byte m_Flag;
	public int m_Object_UKey;

	public PK_CM_LOAD_FRIEND_BASEINFO()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_FRIEND_BASEINFO;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iFriend_UserKey);
		SetData (ref m_Flag);
		SetData (ref m_Object_UKey);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
