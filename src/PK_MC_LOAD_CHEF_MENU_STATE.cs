using System;

/// <summary>
/// The own recipes' harvest counts: each recipe cooked at least once, with its count, which sets
/// its grade (RecipeMgr.Receive_Exp).
/// </summary>
public class PK_MC_LOAD_CHEF_MENU_STATE : PACKET
{
	public byte m_AnsCode;
	public byte m_byMenuCount;
	public int[] m_iCookID;
	public int[] m_iExp;

	public PK_MC_LOAD_CHEF_MENU_STATE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_byMenuCount);

		m_iCookID = new int[m_byMenuCount];
		m_iExp = new int[m_byMenuCount];
		for (int i = 0; i < m_byMenuCount; i++)
		{
			GetData(out m_iCookID[i]);
			GetData(out m_iExp[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", menus: " + m_byMenuCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		for (int i = 0; i < m_byMenuCount; i++)
			RecipeMgr.Receive_Exp(m_iCookID[i], m_iExp[i], false);
	}
}
