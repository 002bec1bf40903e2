using System;
using UnityEngine;

/// <summary>
/// Shop load chain, after the normal objects: the chefs bought in the shop being loaded. The own
/// house's chefs go to RecipeMgr, and its recipes' counts are asked for; then the shared-menu
/// objects are asked for from page 1.
/// </summary>
public class PK_MC_LOAD_CHEF_STATE : PACKET
{
	public const int MAX_CHEF = 10;

	public byte m_AnsCode;
	public Int32 m_Move_UserKey;
	public byte m_byChefCount;
	public byte[] m_byChefID;

	public PK_MC_LOAD_CHEF_STATE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_Move_UserKey);
		GetData(out m_byChefCount);

		// All slots are read so the stream stays aligned; only m_byChefCount are used.
		m_byChefID = new byte[MAX_CHEF];
		for (int i = 0; i < MAX_CHEF; i++)
			GetData(out m_byChefID[i]);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", Move_UserKey: " + m_Move_UserKey + ", chefs: " + m_byChefCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (Global.Get_IsMyHouse())
		{
			for (int i = 0; i < m_byChefCount && i < MAX_CHEF; i++)
				RecipeMgr.Receive_Buy_Chef(m_byChefID[i], false);

			PK_CM_LOAD_CHEF_MENU_STATE menu = new PK_CM_LOAD_CHEF_MENU_STATE();
			menu.Send();
		}

		UiMain.Refresh(eUI.Loading);
		NetworkCheckingMgr.SetReceveInfo(this.ptcl);

		PK_CM_LOAD_STORE_MEPA msg = new PK_CM_LOAD_STORE_MEPA();
		msg.Send(1);
		msg = null;
	}
}
