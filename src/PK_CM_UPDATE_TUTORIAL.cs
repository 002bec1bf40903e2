/// <summary>
/// Ends the tutorial: the rewards as deltas and the building it placed.
/// </summary>
public class PK_CM_UPDATE_TUTORIAL :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byTutorialFlag;
	public int iAddCoin;
	public int iAddCandy;
	public int iAddExp;
	public int iAddPowder;
	public BaseTileInfo cBaseInfo;

	public PK_CM_UPDATE_TUTORIAL()
	{
		ptcl = (int)PROTOCOL.CM_UPDATE_TUTORIAL;

		m_cUserIdx = new CUserIndex();
		// The user key is copied when the packet is built, so it is the key in
		// Global.m_MyUserIndex at that moment, not at Send.
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		cBaseInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ ();
		// Fields are written in this order between Initialize_REQ and Release_REQ; moving one
		// shifts the layout that is read.
		SetData (ref m_cUserIdx);
		SetData (ref byTutorialFlag);
		SetData (ref iAddCoin);
		SetData (ref iAddCandy);
		SetData (ref iAddExp);
		SetData (ref iAddPowder);
		SetData (ref cBaseInfo);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
