/// <summary>
/// One page of the friends' rose ranking.
/// </summary>
public class PK_CM_LOAD_FRIEND_ROSERANK :PACKET
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// The caller sets the page before Send, since no overload takes it. A packet sent without
	/// setting it asks for page 0, the field's default.
	/// </summary>
	public byte byPageNum;

	public PK_CM_LOAD_FRIEND_ROSERANK()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_FRIEND_ROSERANK;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byPageNum);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
