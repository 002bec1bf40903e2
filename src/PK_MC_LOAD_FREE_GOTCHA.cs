using System;
using UnityEngine;

/// <summary>
/// The free chef draws left; the chef icons show while any remain.
/// </summary>
public class PK_MC_LOAD_FREE_GOTCHA : PACKET
{
	public byte m_AnsCode;
	public byte byFreeCount;

	public PK_MC_LOAD_FREE_GOTCHA(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byFreeCount);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", free: " + byFreeCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		GotchaMgr.Set_Free(byFreeCount);
	}
}
