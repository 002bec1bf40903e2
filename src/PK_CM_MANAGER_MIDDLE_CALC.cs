/// <summary>
/// Interim manager earnings so far, stored by the server.
/// </summary>
public class PK_CM_MANAGER_MIDDLE_CALC :PACKET
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// The constructor sets only the user index, so the caller must fill these three before Send or
	/// they go out as 0.
	/// </summary>
	public int iMiddleSumCoin;
	public int iMiddleSumExp;
	public long timeManagerMiddleTime;

	public PK_CM_MANAGER_MIDDLE_CALC()
	{
		ptcl = (int)PROTOCOL.CM_MANAGER_MIDDLE_CALC;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iMiddleSumCoin);
		SetData (ref iMiddleSumExp);
		// The 64-bit time value is written after the two int sums, in the order the fields are
		// declared.
		SetData (ref timeManagerMiddleTime);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
