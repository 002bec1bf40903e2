/// <summary>
/// Leaves a heart in a friend's shop. iNpcKey is the balloon key, byNpcCount the guests present.
/// </summary>
public class PK_CM_GIVE_HEART_FRIEND :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iFriendUKey;
	public int iNpcKey;
	public byte byNpcCount;

	public PK_CM_GIVE_HEART_FRIEND()
	{
		ptcl = (int)PROTOCOL.CM_GIVE_HEART_FRIEND;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iFriendUKey);
		SetData (ref iNpcKey);
		SetData (ref byNpcCount);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
