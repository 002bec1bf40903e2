/// <summary>
/// Collects a heart a friend left in the player's shop. iNpcKey is 999 from HG.
/// </summary>
public class PK_CM_GET_HEART_FROM_FRIEND :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iHeartKey;
	public int iFriendUKey;
	public int iNpcKey;

	public PK_CM_GET_HEART_FROM_FRIEND()
	{
		ptcl = (int)PROTOCOL.CM_GET_HEART_FROM_FRIEND;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iHeartKey);
		SetData (ref iFriendUKey);
		SetData (ref iNpcKey);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
