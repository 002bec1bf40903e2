/*
 * Handles the user data reply that starts loading a house. The constructor reads the profile,
 * currencies, manager timers, background IDs and flags in payload order. On success Process loads
 * the globe, background image and music. It then fills the player's own info and manager data, or
 * the visited user's data when in a friend's house. Either way it refreshes the background and
 * requests friend level page 1 and store floor page 1. A missing-user answer shows a popup whose
 * callback exits the game or revisits the player's own house.
 */
using System;
using UnityEngine;



public class PK_MC_LOAD_USERDATA_INFO : PACKET 
{
	byte m_AnsCode;
	byte bySex_type;
	byte byAge;
	Int32 m_Coin;
	Int32 m_Candy;
	Int32 m_PowderPoint;
	Int32 m_MaxPowderPoint;
	Int32 m_DecoPoint;
	Int32 iHeart;
	Int32 m_Exp;
	byte m_Level;

	Int32 iManager_ID;
	Int64 m_timeManagerMiddleTime;
	Int32 m_iMiddleSumCoin;
	Int32 m_iMiddleSumExp;
	Int64 m_timeManagerHarvestTime;

	Int32 m_BackImage; // 공장 배경
	Int32 m_BackMusic; // 배경 음악
	Int32 m_Globe;
	Int32 m_GlobeScale;
	Int32 iLastPos_UserUID;

	byte byStarPopUp_Flag;
	byte byMaxPowder_UpgradeCount;
	byte byOpening_Flag;
	byte byPicture_Flag;

	byte byTutorial_Flag;
	byte byShow_Picture_Flag;
	byte byFirst_Payment_Flag;
	byte byDailyEventCount;

	byte byRoseSendAble;
	int iRoseCount;
	/// <summary>
	/// This value is not part of the payload; the constructor sets it to 0 and it is only ever
	/// logged.
	/// </summary>
	int iSleepInviteCount;

	/// <summary>
	/// Each GetData must stay in this order, because the payload is read in sequence between
	/// Initialize_ANS and Release_ANS.
	/// </summary>
	public PK_MC_LOAD_USERDATA_INFO(ref PACKET data) 
	{
		Initialize_ANS(ref data);

		GetData( out	m_AnsCode);  

		GetData( out	bySex_type);
		GetData( out	byAge);
		
		GetData( out	m_Coin);
		GetData( out	m_Candy);
		
		GetData( out	m_PowderPoint);
		GetData( out	m_MaxPowderPoint);
		
		GetData( out	m_DecoPoint);
		GetData( out	iHeart);
		GetData( out	m_Exp);
		GetData( out	m_Level);

		//매니저
		GetData( out	iManager_ID);

				
		GetData( out	m_timeManagerMiddleTime);
		GetData( out	m_iMiddleSumCoin);
		GetData( out	m_iMiddleSumExp);
		GetData( out	m_timeManagerHarvestTime);

		GetData( out	m_BackImage); // 공장 배경
		GetData( out	m_BackMusic); // 배경 음악
		GetData( out	m_Globe);
		GetData( out	m_GlobeScale);
		GetData( out	iLastPos_UserUID);

		GetData( out	byStarPopUp_Flag);
		GetData( out	byMaxPowder_UpgradeCount);
		GetData( out	byOpening_Flag);
		GetData( out	byPicture_Flag);
		

		GetData( out	byTutorial_Flag);
		GetData( out	byShow_Picture_Flag);
		GetData( out	byFirst_Payment_Flag);
		GetData( out	byDailyEventCount);
		GetData( out	byRoseSendAble);
		GetData( out	iRoseCount);

		iSleepInviteCount = 0;
		Release_ANS();		
	}

	public override void Process() 
	{
	
		NetworkCheckingMgr.SetReceveInfo(this.ptcl);

		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();						
			Util.Log( classname + 
			          	                         " Process() AnsCode= " + (eAnsCode)m_AnsCode+
												 "\n Level = "+m_Level+
			                                     ", Sex= "+bySex_type+", Age= "+byAge+
			                                     ", Coin = "+m_Coin+ 
												", m_Candy = "+m_Candy+
			                                     ", iHeart= "+iHeart+					           							
												", Exp = "+m_Exp+
												"\n MP/Max  (" +m_PowderPoint+"/"+m_MaxPowderPoint+")"+
												"\n m_DecoPoint = "+m_DecoPoint+
												"\n BGI = " +m_BackImage +
												"\n BGM = " +m_BackMusic+
												"\n Globe = " +m_Globe+
												"\n byStarPopUp_Flag = "+byStarPopUp_Flag+
												"\n byMaxPowder_UpgradeCount = "+byMaxPowder_UpgradeCount+
												"\n byOpening_Flag = "+byOpening_Flag+
												"\n byShow_Picture_Flag = "+byShow_Picture_Flag+
												"\n byTutorial_Flag = "+byTutorial_Flag+
												"\n byDailyEventCount= "+byDailyEventCount+
												"\n byPicture_Flag= "+byPicture_Flag+
												"\n byRoseSendAble= "+byRoseSendAble+
												"\n iRoseCount= "+iRoseCount+
												"\n iSleepInviteCount= "+iSleepInviteCount
											  );
		}

		switch ((eAnsCode)this.m_AnsCode)
		{
		case eAnsCode.eSUCCESS:
			{	
				//---------------
				C_ui_loading_server loading_server_ui =(C_ui_loading_server) UiMain.Get(eUI.Loading);						
				// Resets the loading UI's retry count once a successful reply arrives, provided
				// that UI exists.
				if(loading_server_ui!=null)loading_server_ui.m_CountOf_Try_Loading = 0;

				//=======================================================================
				//==== BGM은 게임 시작시 쾌속으로 로드 되어졌기 때문에 다른 상황에서 처리 할수 없다.
	
				//나의 배경 과 그아이디를 로드
				BG_EtcMgr.Load_Globe(m_Globe);
				BG_EtcMgr.Load_BGI(m_BackImage);

				//m_BackMusic 지금 flag로 사용중이다 
				BG_EtcMgr.Load_BGM(m_BackMusic,false);
				//배경음악을 시작하낟.
				BG_EtcMgr.Play_BGM(true);
				//======================================================================
					
				Global.m_VisitUser.RoseNum = iRoseCount;
				// The rose count goes into both the visited-user and my-info fields whatever the
				// house; mMyRoseCount is set only in the player's own house.
				Global.m_MyInfo.mRoseCount = iRoseCount;

				if(Global.Get_IsMyHouse()==true)
				{			
					Global.m_MyInfo.mMyRoseCount =iRoseCount;	

					// UnderWorking maps to eStep_End, and every other flag value maps to
					// eStep_1_1.
					if(byTutorial_Flag==(byte)eTutorialFlag.UnderWorking)
					{
						Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_End;
					}
					else
					{
						Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_1_1;
					}					
		
					//------------------------------
					//==== flag를 url을 찾기위한 용도>> 
					Global.m_FriendPictureURLMgr.Add(Global.m_MyUserIndex.m_UKey,this.byPicture_Flag,0);
		
					//e user Info.
					Global.m_MyInfo.m_Sex= (eSex)this.bySex_type;
					Global.m_MyInfo.m_Age = (eAge)this.byAge;					
					Global.m_MyInfo.SetCoin(this.m_Coin);
					Global.m_MyInfo.SetCandy(this.m_Candy);		
			
					Global.m_MyInfo.SetExp_Init(this.m_Exp); //====팝업을 띄우지 않음 
					Global.m_MyInfo.SetPowderPoint(this.m_PowderPoint);
					Global.m_MyInfo.SetPowderPoint_Max(this.m_MaxPowderPoint);
					Global.m_MyInfo.SetDecoPoint(this.m_DecoPoint);
					Global.m_MyInfo.SetHeartPoint(this.iHeart);

					Global.m_MyInfo.SetGlobe(this.m_Globe);
					Global.m_MyInfo.SetBackMusic(this.m_BackMusic);
					Global.m_MyInfo.SetBackImage(this.m_BackImage);
					Global.m_MyInfo.SetGlobeScaleID(this.m_GlobeScale);
					// A send-able flag of 0 means a free rose is available; any other value clears
					// it.
					if(byRoseSendAble==0)
					{
						Global.m_MyInfo.mFreeRose=true;
					}
					else
					{
						Global.m_MyInfo.mFreeRose=false;
					}

					Global.m_MyInfo.byStarPopUp_Flag = this.byStarPopUp_Flag;
					
					// Marks the first byStarPopUp_Flag star popups as set: a value of 3 sets
					// indices 0, 1 and 2, and 0 sets none.
					for(int i=0;i<Global.m_MyInfo.byStarPopUp_Flag;i++)
					{
						StarPopupMgr.Set(i,true);
					}
	
					Global.m_MyInfo.byMaxPowder_UpgradeCount = this.byMaxPowder_UpgradeCount;

					Global.m_MyInfo.byOpening_Flag=byOpening_Flag;
			
					//재추가  Show_Picture  
					//0 >> 사진이 없다  
					//1 >> 사진이 있다
					if(byShow_Picture_Flag==1)
					{
						// Only flag 1 enables the show-picture push option; 0 or any other value
						// disables it.
						Global.m_Option._Push[(int)ePUSH.SHOW_PICTURE] = true;
					}
					else
					{
						Global.m_Option._Push[(int)ePUSH.SHOW_PICTURE] = false;
					}

					Global.m_MyManagerInfo.SetManager_ID(iManager_ID);
					Global.m_MyManagerInfo.SettimeManagerMiddleTime(m_timeManagerMiddleTime);
					Global.m_MyManagerInfo.SettimeManagerHarvestTime(m_timeManagerHarvestTime);

				

					Global.m_MyManagerInfo.SetMiddleSumCoin(m_iMiddleSumCoin);
					Global.m_MyManagerInfo.SetMiddleSumExp(m_iMiddleSumExp);
					// Called only after the manager ID, times and sums above have been stored.
					ManagerEventMgr.Init();

					DailyEventMgr.m_byDailyEventCount =this.byDailyEventCount;

				}
				else
				{											
					// When visiting, the picture manager is cleared and then holds only the
					// visited user's flag, keyed by that user's UKey.
					Global.m_FriendPictureURLMgr.Reset();
					Global.m_FriendPictureURLMgr.Add(Global.m_VisitUser.UKey,byPicture_Flag,0);					
					Global.m_VisitUser.GloveScale = m_GlobeScale;
					Global.m_VisitUser.Level = m_Level;
					UiMain.Refresh(eUI.UserInfo1);					
					Global.SetNewFlag_Friend(Global.Get_VisitedUserKey(),0);


					Global.Send_Friend_BaseInfo(Global.Get_VisitedUserKey(),0,eFBI_Flag.User_Main_Info);
				}

				//백그라운드 초기화
				BG_EtcMgr.Refresh_BGG_immediately(true,0);			

				// Both house types continue the load here; the floor request starts the paged
				// store sequence at page 1.
				PK_CM_LOAD_FRIEND_LEVEL_LIST msgLevel = new PK_CM_LOAD_FRIEND_LEVEL_LIST();
				msgLevel.Send(1);
				msgLevel=null;

				PK_CM_LOAD_STORE_FLOOR msg = new PK_CM_LOAD_STORE_FLOOR();
				msg.Send(1);
				msg=null;
			}
			
			break;

		case eAnsCode.eFAIL_NOT_EXIST_USER:
			{
			
				// In a Saju house the popup only offers to close, which exits the game; otherwise
				// a Yes/No popup offers to reconnect.
				if(Global.m_HouseType==eHouseType.Saju)
				{	
					string Main = string.Format(csvLoader.m_string_common.GetName(73000122), 1225);

					MsgBox.Popup( Main, ePopupStyle.Close,OnExit);
				}
				else
				{
					//친구 목록 DB정리 후 갱신 요청.					
					string msg = string.Format(csvLoader.m_string_common.GetName(70000003), 1);
					MsgBox.Popup( msg,ePopupStyle.YesNo,OnReConnect);	
				}				
			}

			break;

		default:
			MsgBox.Popup_FAIL(this.ptcl,m_AnsCode);	
			break;
		}
	}

	/// <summary>
	/// Yes marks the friend list as already sent and visits the player's own house by its UKey; No
	/// exits the game.
	/// </summary>
	void OnReConnect(bool _Is)
	{
		if(_Is)
		{
			Global.m_Sent_FriendList_AtFirstTime = true;
			C_ui_underBt ui_bt =(C_ui_underBt) UiMain.Get(eUI.UnderBt); 
			ui_bt.VisitToFriend_byUKey(Global.m_MyUserIndex.m_UKey);
		}
		else
		{
			OnExit(true);
		}
	}

	/// <summary>
	/// The argument is ignored; every call ends the game through PhonePlugin.
	/// </summary>
	void OnExit(bool _Is)
	{			
		PhonePlugin.GameExit();
	}

	/// <summary>
	/// Sends one secret recipe request for each chef ID from 0 to 4, five requests in all.
	/// </summary>
	void Send_SecretRecipe()
	{
		for(byte i=0; i<5; i++)
		{
			PK_CM_LOAD_SECRET_RECIPE msg1 = new PK_CM_LOAD_SECRET_RECIPE();
			msg1.byChefID=i;
			msg1.Send();
			msg1 =null;
		}
	}
}
