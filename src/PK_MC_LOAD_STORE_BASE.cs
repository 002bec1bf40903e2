/*
 * Handles the store base counters for a house. The constructor reads the answer code, the house
 * owner's key, a friend flag and a CStoreBase holding coop, MePa and heart counts. Process stops
 * with a popup on a failure code. With friend flag 1 it only updates that friend's MePa and coop
 * availability and refreshes the friend list. Otherwise it initialises CoMgr and the received
 * heart count when in the player's own house, then moves the game to the Opening state.
 */
using System;
using UnityEngine;

public class PK_MC_LOAD_STORE_BASE : PACKET
{
	public byte m_AnsCode;
	public Int32 m_Move_UserKey;
	public byte m_byFriendFlag;

	/// <summary>
	/// Filled field by field in the constructor, so the read order must match the payload layout.
	/// </summary>
	CStoreBase m_Info = new CStoreBase();

	public PK_MC_LOAD_STORE_BASE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode); 
		GetData( out m_Move_UserKey);	
		GetData( out m_byFriendFlag);

		GetData( out m_Info.m_sMaxTotalCoopCount);
		GetData( out m_Info.m_sCurTotalCoopCount);	

		GetData( out m_Info.m_sMaxCoopObjectCount);
		GetData( out m_Info.m_sCurCoopObjectCount);	

		GetData( out m_Info.m_sMaxMePaObjectCount);
		GetData( out m_Info.m_sCurMePaObjectCount);	

		GetData( out m_Info.m_byInsertHeartCount);
		GetData( out m_Info.m_byReceiveHeartCount);
		GetData( out m_Info.m_byMaxHeartCount);
		GetData( out m_Info.m_i64CoopReFillTime);	
		Release_ANS();
	}
	public override void Process() { 	
		NetworkCheckingMgr.SetReceveInfo(this.ptcl);

		if (Util.IsLoging)
		{		
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			"\n m_Move_UserKey: " + m_Move_UserKey +
			"\n byFriendFlag: " + m_byFriendFlag +
			"\n TotalCoopCount:      (" + m_Info.m_sCurTotalCoopCount + " / " + m_Info.m_sMaxTotalCoopCount + ")" +
			"\n CoopObjectCount  :  (" + m_Info.m_sCurCoopObjectCount + " / " + m_Info.m_sMaxCoopObjectCount + ")" +
			"\n MePaObjectCount : (" + m_Info.m_sCurMePaObjectCount + " / " + m_Info.m_sMaxMePaObjectCount + ")"+
			"\n m_Info.m_byInsertHeartCount=" + m_Info.m_byInsertHeartCount +
			"\n m_Info.m_byReceiveHeartCount=" + m_Info.m_byReceiveHeartCount +
			"\n m_Info.m_byMaxHeartCount=" + m_Info.m_byMaxHeartCount +
			"\n m_Info.m_i64CoopReFillTime=" + m_Info.m_i64CoopReFillTime
			);

		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl,m_AnsCode);
			return;
		}

		// Friend flag 1 marks a friend-list query, so this branch returns before touching CoMgr or
		// the game state.
		if(m_byFriendFlag==1)
		{
			//현재 미파 불가/가능 체크
			if(m_Info.m_sCurMePaObjectCount >= m_Info.m_sMaxMePaObjectCount)  
			{
				Global.SetMepaAble_Friend(m_Move_UserKey,false);
			}
			else
			{
				Global.SetMepaAble_Friend(m_Move_UserKey,true);
			}

			//현재 협동 불가/가능 체크 
			if(m_Info.m_sCurCoopObjectCount >= m_Info.m_sMaxCoopObjectCount)  
			{
				Global.SetCoopAble_Friend(m_Move_UserKey,false);
			}
			else
			{
				Global.SetCoopAble_Friend(m_Move_UserKey,true);
			}


			UiMain.Refresh(eUI.FriendList);

			return;
		}

		//협동객 ::

		//  현재 협동객 갯수/ 맥스
		//  현재 협동 오브젝트 갯수/ 맥스 / 재충전 타임

		if(Global.Get_IsMyHouse())
		{
			CoMgr.initialize(m_Info.m_sCurTotalCoopCount,
							 m_Info.m_sMaxTotalCoopCount,
				             m_Info.m_i64CoopReFillTime);
			Global.m_MyInfo.ReceiveHeartCount = m_Info.m_byReceiveHeartCount;
		}

		GameStateMgr.SetState(eGameState.Opening);
	}
}
