/*
 * Reads the answer code and the full option set, and logs every switch. On success it passes the
 * set to the option tab if that tab is open. On failure it shows the fail popup and leaves the tab
 * as it was.
 */
using System;
using UnityEngine;

/// <summary>
/// Answer to CM_UPDATE_OPTION: the option switches the server keeps now; the option tab takes them.
/// </summary>
public class PK_MC_UPDATE_OPTION : PACKET
{
	public byte m_AnsCode;
	public COptionFlag m_cOption;

	public PK_MC_UPDATE_OPTION(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_cOption);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", Coop_Request: " + m_cOption.m_byCoop_Request +
				", Coop_Reward: " + m_cOption.m_byCoop_Reward + ", Mepa_Request: " + m_cOption.m_byMepa_Request + ", New_Gift: " + m_cOption.m_byNew_Gift +
				", New_Msg: " + m_cOption.m_byNew_Msg + ", Add_Me: " + m_cOption.m_byAdd_Me + ", GameConnect: " + m_cOption.m_byGameConnect +
				", Show_Picture: " + m_cOption.m_byShow_Picture_Flag);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		// With the option tab closed, this handler does not store the returned switches anywhere.
		Tap_Option tap = Tap_Option.Get();
		if (tap != null)
			tap.Set_Flag(m_cOption);
	}
}
