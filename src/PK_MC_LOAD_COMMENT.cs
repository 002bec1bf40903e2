using System;
using UnityEngine;

/// <summary>
/// One page of the free board: byArrayCount comments follow the count (up to 5, a page of
/// Tap_Board).
/// </summary>
public class PK_MC_LOAD_COMMENT : PACKET
{
	public byte m_AnsCode;
	public byte byArrayCount;
	public CFreeBoard[] cFreeBoard;

	public PK_MC_LOAD_COMMENT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byArrayCount);

		cFreeBoard = new CFreeBoard[byArrayCount];
		for(int i=0; i<byArrayCount; i++)
		{
			GetData( out cFreeBoard[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode + "\n byArrayCount: " + byArrayCount);
		}

		// Tap_Board showed the loading overlay when it asked for the page.
		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		if (window == null)
			return;

		Tap_Board tap = window.GetTap(eTaps.Board) as Tap_Board;
		if (tap != null)
			tap.Recv_MC_LOAD_COMMENT(this);
	}
}
