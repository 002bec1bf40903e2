using System;
using UnityEngine;

/// <summary>
/// Answer to CM_MANAGER_MIDDLE_CALC: the settlement the server keeps. It becomes the manager's
/// middle settlement, from which ManagerEventMgr counts the next one.
/// </summary>
public class PK_MC_MANAGER_MIDDLE_CALC : PACKET
{
	public byte m_AnsCode;
	public Int32 iMiddleSumCoin;
	public Int32 iMiddleSumExp;
	public Int64 timeManagerMiddleTime;

	public PK_MC_MANAGER_MIDDLE_CALC(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iMiddleSumCoin);
		GetData(out iMiddleSumExp);
		GetData(out timeManagerMiddleTime);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", coin: " + iMiddleSumCoin + ", exp: " + iMiddleSumExp + ", middle time: " + timeManagerMiddleTime);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyManagerInfo.SetMiddleSumCoin(iMiddleSumCoin);
		Global.m_MyManagerInfo.SetMiddleSumExp(iMiddleSumExp);
		Global.m_MyManagerInfo.SettimeManagerMiddleTime(timeManagerMiddleTime);
	}
}
