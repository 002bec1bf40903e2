/// <summary>
/// Redeems a publisher gift code: the coin and candy totals, up to three gift sequence numbers
/// (bySequenceCount counts all of them) and the code string.
/// </summary>
public class PK_CM_REQUEST_RALRATIA_CPI :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iAddCoin;
	public int iAddCandy;
	public byte bySequenceCount;
	public int iSeqnumID_A;
	public int iSeqnumID_B;
	public int iSeqnumID_C;
	public string szCpiCode;

	public PK_CM_REQUEST_RALRATIA_CPI()
	{
		ptcl = (int)PROTOCOL.CM_REQUEST_RALRATIA_CPI;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iAddCoin);
		SetData (ref iAddCandy);
		SetData (ref bySequenceCount);
		SetData (ref iSeqnumID_A);
		SetData (ref iSeqnumID_B);
		SetData (ref iSeqnumID_C);
		SetData (ref szCpiCode, 512);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
