using System;
using UnityEngine;

/// <summary>
/// The tutorial is over on the server: its flag, the totals after the tutorial's rewards, and the
/// key and tile of the building it placed. After the completion popup (step 8_1) the tutorial goes
/// on to its last steps with the building under the server's key; after a skip the own house is
/// loaded again.
/// </summary>
public class PK_MC_UPDATE_TUTORIAL : PACKET
{
	public byte m_AnsCode;
	public byte byTutorialFlag;
	public int iCoin;
	public int iCandy;
	public int iExp;
	public int iPowder;
	public int iObjectKey;
	public BaseTileInfo cBaseInfo;

	public PK_MC_UPDATE_TUTORIAL(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byTutorialFlag);
		GetData( out iCoin);
		GetData( out iCandy);
		GetData( out iExp);
		GetData( out iPowder);
		GetData( out iObjectKey);
		GetData( out cBaseInfo);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n byTutorialFlag: " + byTutorialFlag +
			         "\n iCoin: " + iCoin + " iCandy: " + iCandy + " iExp: " + iExp + " iPowder: " + iPowder +
			         "\n iObjectKey: " + iObjectKey);
			cBaseInfo.__Log("tutorial building");
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCoin(iCoin);
		Global.m_MyInfo.SetCandy(iCandy);
		Global.m_MyInfo.SetExp(iExp);
		Global.m_MyInfo.SetPowderPoint(iPowder);

		if (TutorialMgr.m_Step == eTutorialStep.eStep_8_1)
		{
			// The building was placed here only; it takes the key the server gave it.
			if (TutorialMgr.IsmakeBuiling)
			{
				byte _ScaleStep = TutorialMgr.m_BuildingData.GetScaleStep();
				BuildingMgr.Remove(TutorialMgr.m_BuildingData);
				TutorialMgr.m_BuildingData = BuildingMgr.Add(cBaseInfo, iObjectKey, _ScaleStep);
			}

			UiMain.OpenTutorial(eTutorialStep.eStep_9_1, false);
		}
		else
		{
			C_ui_tutorialText UI_com = (C_ui_tutorialText)UiMain.Get(eUI.Tutorial_UI);
			UI_com.TutorialEnd();
		}
	}
}
