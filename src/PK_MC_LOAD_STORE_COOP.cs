/*
 * Loads one page of coop objects for the current house. The constructor always reads ten fixed
 * record slots and then ten show-picture flags. Process applies only the first m_CurArrayCnt of
 * them to BuildingMgr and the friend picture manager. A full page requests the next page. A
 * shorter page ends the coop load: in the player's own house it sends a base request with friend
 * flag 0; in a friend's house it applies coop availability, requests coop state, runs the visit
 * quest check, asks for friend base info and sets Opening.
 */
using System;
using UnityEngine;

public class PK_MC_LOAD_STORE_COOP : PACKET 
{
	public byte m_AnsCode;
    public Int32 m_Move_UserKey;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	CStoreCoopObject[] cStoreCoopObject;
	
	public byte[] byShow_Picture_Flag;

	public PK_MC_LOAD_STORE_COOP(ref PACKET data) 
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);  		
		GetData( out m_Move_UserKey);	
		GetData( out byPageNum);
		GetData( out m_CurArrayCnt); 		

		// Ten slots are always read because the payload carries a fixed-size array; slots past the
		// count are parsed but ignored.
		cStoreCoopObject = new CStoreCoopObject[10];

		for(int i=0; i<10; i++ )
		{
			cStoreCoopObject[i] = new CStoreCoopObject();

			GetData( out cStoreCoopObject[i].m_UKey);
			GetData( out cStoreCoopObject[i].m_BaseTileInfo);
		
			GetData( out cStoreCoopObject[i].m_byScale);
			GetData( out cStoreCoopObject[i].m_iCoop_UserKey);

			GetData( out cStoreCoopObject[i].m_byCoop_Level);
			GetData( out cStoreCoopObject[i].m_byCoop_State);
			GetData( out cStoreCoopObject[i].m_byBuildState);			
			GetData( out cStoreCoopObject[i].m_timeHarvestTime);

			GetData( out cStoreCoopObject[i].m_byPictureFlag);  //==== 친구프사 플래그 
		}

		byShow_Picture_Flag = new byte[10];
		for(int a=0;a< 10;a++)
		{
			byShow_Picture_Flag[a] = 0;
			GetData(out byShow_Picture_Flag[a]);
		}

		Release_ANS();
	}

	public override void Process() 
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode+
			                    "\n cur receiveCount :"+BuildingMgr.GetCountOf(eDbType.Coop)+
			                    "\n count: "+m_CurArrayCnt+
			                    "\n byPageNum: "+byPageNum);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl,m_AnsCode);
			return;
		}


		// Only the first m_CurArrayCnt slots hold real objects, and the show-picture flag at the
		// same index belongs to the same record.
		for(int i=0; i< m_CurArrayCnt; i++ )
		{			
			CStoreCoopObject info = cStoreCoopObject[i];
			int iUKey = info.m_UKey;

			Global.m_FriendPictureURLMgr.Add(info.m_UKey,info.m_byPictureFlag,byShow_Picture_Flag[i]);


			BuildingData writeDB = BuildingMgr.Add(info.m_BaseTileInfo,iUKey,info.m_byScale);
			// A null result means BuildingMgr created no building, so the record is logged and
			// skipped and its state and friend info are never set.
			if(writeDB==null) 
			{
				if(Util.IsLoging)
				{
					Util.Log("====== What?!?!? -=== Ukey:"+iUKey );
				}
				continue;
			}

			writeDB.Set_Info(   0,
						        info.m_timeHarvestTime,
						   (eBS_ByServer)info.m_byBuildState
						    );

			// For a Confirmed record the state is set twice, so what ends up stored is Accept.
			writeDB.Set_CoopState((eCoopState)info.m_byCoop_State);

			writeDB.Set_FriendInfo(info.m_iCoop_UserKey,string.Empty,info.m_byCoop_Level);

			//전송이 완료된 상태 체크 해준다==== 
			if(info.m_byCoop_State==(int)eCoopState.Confirmed)
			{
				writeDB.Set_CoopState(eCoopState.Accept);//==== 상태를 재 정의 해준다.	
			}

			//==== 친구객 중에 내 아이디가 있으면 체크
			if(Global.Get_IsMyHouse()==false 
			   && 
			   info.m_iCoop_UserKey == Global.m_MyUserIndex.m_UKey)
			{
				Global.Set_IsCoopThisFriend(true);
			}			
		}

		UiMain.Refresh(eUI.Loading);

		// Exactly ten means more may follow. For example, page 2 with ten items requests page 3,
		// while page 3 with four items ends the sequence. The byte cast turns page 255 + 1 into 0.
		if(m_CurArrayCnt!=10)
		{
			NetworkCheckingMgr.SetReceveInfo(this.ptcl);

			if(Global.Get_IsMyHouse()==true)
			{//==== 더이상 받을게 없으면 >> party협동객에게 메세지 보내기 시작
				PK_CM_LOAD_STORE_BASE msg = new PK_CM_LOAD_STORE_BASE();
				msg.m_byFriendFlag=0;
				msg.Send();										     
				msg =null;
			}
			else
			{		
				string classname = this.GetType().ToString();

				//1. 친구집에서 협동객의 상태를 적용해주기 .	
				//친구집의 협동가능객수를 체크하고  갯수가 없으면 
				//협동정보를 날려버리고 모두 '만석' Table을 그려준다.	
				eCoopAbleState cur_state = Global.GetCoopAbleState();				
				if(Util.IsLoging)
				{
					Util.Log("PK_MC_LOAD_STORE_BASE CurCoopAbleState =" + cur_state );
					CoMgr.__Log("PK_MC_LOAD_STORE_BASE ");
				}

				// Any state other than Ok marks every coop building as unable and hides their
				// request balloons before the coop state is requested.
				if(cur_state != eCoopAbleState.Ok)
				{
					BuildingMgr.Hide_BalloonUI_All(eBUI_Type.Req_Coop);
					BuildingMgr.SetCoopState_All_To_Unable(eDbType.Coop);
				}

				GameMain game_ = GameObject.Find("GameMain").GetComponent<GameMain>();
				if (game_ != null) game_.Send_Load_Coop_State();

				QuestMgr.Checking_Visit_Friend();   //==== QUEST
				Global.Send_Friend_BaseInfo(this.m_Move_UserKey,0,eFBI_Flag.User_Main_Info);

				GameStateMgr.SetState(eGameState.Opening);
			}
		}
		else
		{
			PK_CM_LOAD_STORE_COOP msg = new PK_CM_LOAD_STORE_COOP();
			msg.Send( (byte) (this.byPageNum+1));
			msg =null;
		}
	}
}
