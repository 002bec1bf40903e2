/// <summary>
/// The secret recipes of one chef (0 to 4).
/// </summary>
public class PK_CM_LOAD_SECRET_RECIPE :PACKET
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// The constructor never sets this, so the caller fills it before Send; if left unset, 0 is
	/// sent.
	/// </summary>
	public byte byChefID;

	public PK_CM_LOAD_SECRET_RECIPE()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_SECRET_RECIPE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		// The chef byte follows the user index, the same layout the page requests use.
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byChefID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
