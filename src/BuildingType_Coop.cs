/*
 * Drives a cooperative production building through normal, building, producing and finished
 * states, and picks the balloons and bottom buttons for the owner and for visiting friends. Both
 * the player's state, which comes from server state plus remaining time, and the coop state
 * (Normal, Request or Accept) decide what is shown. Starting production goes through
 * Reserve_State; Action_After_Loading then sends the start request, and Action_After_Waiting rolls
 * the state back. The m_Action_By_Candy flag links the candy popup callback to that start request.
 */
using UnityEngine;


public class BuildingType_Coop : BuildingType
{

	/// <summary>
	/// The single effect object spawned when production starts; it is kept so a restart or Release
	/// can destroy it.
	/// </summary>
	private GameObject				m_pProducingStartEffect		= null; 
	
	public BuildingType_Coop(BuildingData _parent) : base(_parent, false)
	{
	}
	
	public override void Release()
	{
		// The base release runs before the effect is destroyed; a null effect is skipped.
		base.Release();		
		if (m_pProducingStartEffect != null) 
		{
			ObjLoader.Destroy(m_pProducingStartEffect);
		}
	}
	
	protected override void SetState_ByRemainTime(eBS_ByServer _BuildingState)
	{
		
		// The remaining time is refreshed first, so both branches below see the current value.
		this.m_remainTime = this.m_Harvest_End_Time - m_Tick;

		if (_BuildingState == eBS_ByServer._0_Normal) 
		{
			// base
			this.SetState (BuildingType.eState.Normal);
		}
		else if (_BuildingState == eBS_ByServer._1_Building) // 건설중.
		{
			// BUILDING START! 또는 BUILDING END
			if (this.m_remainTime <= 0.0f) {
				// A remaining time of zero or less means the phase is over. For example, an end of
				// 1000 and a tick of 1005 give -5, which selects the End state.
				this.SetState (BuildingType.eState.BuildingEnd);
			} else {
				this.SetState (BuildingType.eState.Building);
			}
		} 		
		else if (_BuildingState == eBS_ByServer._2_Producing) 
		{
			// PRODUCING START! 또는 PRODUCING END
			if (this.m_remainTime <= 0.0f) {
				this.SetState (BuildingType.eState.ProducingEnd);
			} else {
				this.SetState (BuildingType.eState.Producing);
			}
		} 
	}
	
	public override void UpdateState_Producing(float _DeltaTime)
	{
		
		// The gauge fills as time runs out. A remaining time of 30 with a Harvest_Time of 120
		// gives a ratio of 0.25, so the gauge shows 0.75.
		float fRatio = this.m_remainTime / m_BuildingData.m_pItemData.Harvest_Time;
		float fRatioInv = 1.0f - fRatio;
		this.Set_GaugeUI_Value(fRatioInv);	

		// This method itself moves the building to ProducingEnd once the remaining time reaches
		// zero.
		if (this.m_remainTime <= 0) {
			this.SetState (eState.ProducingEnd);			
		}
	}	
	
	public override void UpdateState_ProducingEnd(float _DeltaTime)
	{
		
	}
	
	
	public override void Start_Producing(long _HarvestTime)	
	{
		// The candy flag is cleared here so a later normal start does not reuse an earlier candy
		// choice.
		this.m_Action_By_Candy = false;			
		Receive_Harvest(_HarvestTime);
		
		SetState(BuildingType.eState.Producing);
		
		// Any earlier effect is destroyed before a new one is created, so at most one effect
		// exists at a time.
		if (this.m_pProducingStartEffect != null) 
		{
			ObjLoader.Destroy(this.m_pProducingStartEffect);
		}
		
		// The effect is parented to the building's transform so it moves with the building.
		this.m_pProducingStartEffect = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_ProducingStart", this.m_BuildingData.m_GO_Building.transform);		
		
		QuestMgr.Checking_Functionality_Start(m_BuildingData.GetItemCode());		
	}

	public override void Button_Info()
	{
		UiMain.Show(eUI.Info_Normal, true);
		UiMain.Refresh(eUI.Info_Normal);
		
		C_ui_infoNormal ui = (C_ui_infoNormal)UiMain.Get(eUI.Info_Normal);
		ui.Refresh_Icon_By_BuildingCode(this.m_ItemCode);  
		
		D_string_item._Data item = csvLoader.m_string_item.GetData(this.m_ItemCode);
		string name = item.Name;					    		
		ui.SetText_Title(name);  
		
		string Remain_Time = Global.Get_RemainTimeString_ByPercent(m_BuildingData.m_pItemData.Harvest_Time, true);
		// item.Desc is used as a format string, with {0} as the harvest time text, {1} as coin and
		// {2} as exp.
		string text_middle = string.Format(item.Desc, Remain_Time, m_BuildingData.m_pItemData.Harvest_Get_Coin, m_BuildingData.m_pItemData.Harvest_Get_Exp);
		ui.SetText_Middle(text_middle);   							
	}
	
	public override void Button_CoopInfo()
	{
		m_BuildingData.__Log("@@@ Button_CoopInfo " );
		UiMain.OpenSocial( eTaps.UserInfo, this.m_BuildingData.m_FriendInfo.UserKey ); // userKey
	}

	public void ShowGuide(bool IsShow)
	{
		GuideShowFlag = IsShow;
		m_GuideUI.Show(IsShow, m_CurrentPos_Ui);
	}

	public void ShowGuide(bool IsShow, int GuideType)
	{	
		GuideShowFlag = IsShow;
		m_GuideUI.Show(IsShow, m_CurrentPos_Ui, GuideType);
	}

	public override void GuideProcess()
	{
		// Each lookup is tested in turn and the first match wins. Matches that need Producing show
		// the default guide, and matches that need Normal show guide type 4. If nothing matches,
		// the guide is hidden.
		int t_itemCode =0;
		t_itemCode = QuestMgr.Checking_SageGuideType(5);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Producing)
		{
			ShowGuide(true);
			return;
		}
		t_itemCode = QuestMgr.Checking_ThymeGuideType(5);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Producing)
		{
			ShowGuide(true);
			return;
		}
		t_itemCode = QuestMgr.Checking_ChamoGuideType(5);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Producing)
		{
			ShowGuide(true);
			return;
		}
		
		t_itemCode = QuestMgr.Checking_DarjeGuideType(5);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Producing)
		{
			ShowGuide(true);
			return;
		}
		
		t_itemCode = QuestMgr.Checking_MateGuideType(5);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Producing)
		{
			ShowGuide(true);
			return;
		}

		t_itemCode = QuestMgr.Checking_SageGuideType(4);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Normal)
		{
			ShowGuide(true, 4);
			return;
		}
		t_itemCode = QuestMgr.Checking_ThymeGuideType(4);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Normal)
		{
			ShowGuide(true, 4);
			return;
		}
		t_itemCode = QuestMgr.Checking_ChamoGuideType(4);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Normal)
		{
			ShowGuide(true, 4);
			return;
		}
		
		t_itemCode = QuestMgr.Checking_DarjeGuideType(4);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Normal)
		{
			ShowGuide(true, 4);
			return;
		}
		
		t_itemCode = QuestMgr.Checking_MateGuideType(4);
		if(t_itemCode == m_ItemCode && 
		   m_State == BuildingType.eState.Normal)
		{
			ShowGuide(true, 4);
			return;
		}

		ShowGuide(false);	
	}

	protected override void Click_Friends()
	{
		eCoopAbleState m_CoopAbleState	= GetCoopAbleState_Detail();
		eCoopState m_CoopState			= m_BuildingData.GetCoopState();
		// The click response depends on both the building state and the coop state. Every branch
		// ends with Refresh_Animation.
		__Log("Coop Click_Friends State : " +  this.m_State  + ",CoopState :" + m_CoopState +  ", CoopAbleState: " + m_CoopAbleState   );
		
		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		
		switch (this.m_State) 
		{
		case eState.Producing: // 생산중
		{	
			if ( (m_CoopAbleState == eCoopAbleState.Ok) && (m_CoopState == eCoopState.Normal) )
			{	// 버튼을 살짝 누르면 꾹 눌리는 현상.
				// When a coop can be requested, the click calls the icon handler of the first
				// balloon directly instead of opening the button bar.
				UI_L_Req_Coop ddd = (UI_L_Req_Coop)m_Balloon_UI[0].GetUI();
				ddd.ui_icon_coop();
			}
			else 
			{
				// When a coop is pending or accepted, the friend gets only the info and photo
				// buttons. Every other case falls back to the base friend click.
				if ( (m_CoopState == eCoopState.Request ) || (m_CoopState == eCoopState.Accept ) )
				{
					UiMain.Show(eUI.UnderBtMgr, false);
					UiMain.Show(eUI.UnderBt, true);
					UiMain.Refresh(eUI.UnderBt);
					ui.SetBuildingType(this); 
					ui.AddButton(eUnderBt.info, Button_Info);						
					ui.AddButton(eUnderBt.photo, Button_CoopInfo);
				}
				else 
				{
					base.Click_Friends();		// 비활성일때..
				}
			}			
		}
			break;
		case eState.ProducingEnd: // 생산완료
		{
			if ( m_CoopState == eCoopState.Request || m_CoopState == eCoopState.Accept )
			{					
				UiMain.Show(eUI.UnderBtMgr, false);
				UiMain.Show(eUI.UnderBt, true);
				UiMain.Refresh(eUI.UnderBt);
				ui.SetBuildingType(this); 				
				ui.AddButton(eUnderBt.info, Button_Info);						
				ui.AddButton(eUnderBt.photo, Button_CoopInfo);
			}
			else 
			{
				base.Click_Friends();		// 비활성일때..
			}			
		}
			break;
		default:
		{
			// In any other state, all UI is hidden and only an info button is shown.
			UiMain.HideAll(); 
			UiMain.Show_DefaultUI(true);
			UiMain.Show(eUI.UnderBt, true);
			UiMain.Refresh(eUI.UnderBt);						
			ui.AddButton(eUnderBt.info, Button_Info);									
		}
			break;
		}		
		ui.Refresh_Animation();
	}

	public override void Show_UnderBtUI(bool _Direct_Edit)
	{
		eCoopState CoopState		= m_BuildingData.GetCoopState();
		eCoopAbleState m_CoopAbleState	= GetCoopAbleState_Detail();
		
		if ( Util.IsLoging )
			Util.Log("Coop Show_UnderBTUI()  State : " + this.m_State  + ", CoopState :" + CoopState +  ", _CoopAbleState :" + m_CoopAbleState  );		
		
		// Below the sale level this returns before Refresh_Animation, so no bar is shown at all.
		if ( m_Current_Level() < this.m_pLimited.Sale_Lv )
		{
			return;
		}
		
		UiMain.Hide_FriendList();

		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		
		switch (this.m_State) 
		{
		case eState.Normal:
		{
			// The Normal and finished states show the bar only on a direct edit.
			// Click_When_Playing passes false, so clicks in those states do not reach the bar
			// here.
			if (_Direct_Edit == false) break;
			UiMain.Show_UnderBt();					
			
			Add_Button_Edit_After_Check(ui);
			Add_Button_Sell_After_Check(ui);	
			Add_Inven(ui);
		}
			break;
		case eState.Building: // 건설중
		{
			UiMain.Show_UnderBt();					
			
			Add_Button_Edit_After_Check(ui);
			Add_Button_Sell_After_Check(ui);				
			
			ui.SetBuildingType(this); 			
			ui.AddButton(eUnderBt.candy, Button_Buy_Fast_Building);			
		}
			break;
		case eState.Producing: // 생산중
		{
			// While a coop is pending or accepted, the sell and inventory buttons are left out.
			// Only an accepted coop adds the photo button.
			if ( CoopState == eCoopState.Normal )
			{
				UiMain.Show_UnderBt();					
			
				Add_Button_Edit_After_Check(ui);
				Add_Button_Sell_After_Check(ui);			
				ui.AddButton(eUnderBt.info, Button_Info);					
				ui.AddButton(eUnderBt.candy, Button_Buy_Fast_Producing); // 마법의 사탕!			
				ui.SetBuildingType(this); 			
			}
			else
			{
				UiMain.Show_UnderBt();							
				Add_Button_Edit_After_Check(ui);
				ui.AddButton(eUnderBt.info, Button_Info);					
				ui.AddButton(eUnderBt.candy, Button_Buy_Fast_Producing); // 마법의 사탕!			
				ui.SetBuildingType(this); 			
				if (CoopState == eCoopState.Accept)
				{
					ui.AddButton(eUnderBt.photo, Button_CoopInfo);
				}
			}
			// The upgrade button is offered in every coop state while producing.
			Add_Button_Upgrade_After_Check(ui);	
			
			if ( CoopState == eCoopState.Normal )	
				Add_Inven(ui);								
		}
			break;
		case eState.ProducingEnd: // 생산완료
		{				
			if (_Direct_Edit == false) break;
			
			UiMain.Show_UnderBt();					
			
			Add_Button_Edit_After_Check(ui);
			
			if ( CoopState == eCoopState.Normal )
			{
				Add_Button_Sell_After_Check(ui);			
				ui.AddButton(eUnderBt.info, Button_Info);		
				ui.SetBuildingType(this); 			
			}
			else 
			{
				ui.AddButton(eUnderBt.info, Button_Info);		
				ui.SetBuildingType(this); 			
				if (CoopState == eCoopState.Accept)
				{
					ui.AddButton(eUnderBt.photo, Button_CoopInfo);
				}
			}											
		}
			break;
		}		
		ui.Refresh_Animation();										
	}


	public void _Callback_Action_By_Candy(bool _Is)
	{
		if (_Is) 
		{
			// The shortfall is the candy needed minus the candy owned. For example, 5 needed and 3
			// owned gives 2, which the popup shows. A shortfall of zero or less starts production
			// paid with candy.
			int mortgage =  m_BuildingData.m_pItemData.Need_Candy - Global.m_MyInfo.GetCandy();

			if (mortgage > 0) 
			{
				MsgBox.Popup_NotEnough_Candy(mortgage);
			}
			else {

				// The flag is set before the reservation, so Action_After_Loading sends it with
				// the start request.
				this.m_Action_By_Candy = true;
				Reserve_State(BuildingType.eState.Producing);
			}
		}
	}

	protected override void Click_When_Playing()
	{
		eCoopState CoopState		= m_BuildingData.GetCoopState();
		eCoopAbleState m_CoopAbleState	= GetCoopAbleState_Detail();
				
		if ( Util.IsLoging )
			Util.Log("Coop Click_When_Playing State : " + this.m_State  + ", CoopState :" + CoopState +  ", _CoopAbleState :" + m_CoopAbleState  );		
		
		switch (this.m_State) 
		{
		case eState.Building:
		{
			Show_UnderBtUI(false);
			Reserve_Ani(eAniState.Building_Click,eAniState.Building_Select);
		}
			break;
			case eState.Normal:
			{
				// With 10 powder and 15 required, the candy offer popup appears instead of
				// starting production.
				int powderpoint = (int)(Global.m_MyInfo.GetPowderPoint());
				int require		= m_BuildingData.m_pItemData.Require_Powder;

				if(Util.IsLoging)
				Util.Log("TRY]]] Producing_START !!! (my/require) " + powderpoint + "/" + require);

				if (powderpoint < require)
				{					
					MsgBox.Popup_NotEnough_Mepa(m_BuildingData.m_pItemData.Need_Candy, _Callback_Action_By_Candy );
					Reserve_Ani(eAniState.Producing_Click,eAniState.Producing_Select);
				}
				else
				{
					this.Reserve_State(eState.Producing);					
				}	
			}			
			break;
		case eState.Producing:
		{
			// A pending request is answered by calling the handler of the second balloon directly.
			if ( CoopState == eCoopState.Request )
			{
				// 누구누구에게 코업요청을 왔습니다! <- 가상보기 이미지중, 2 에 해당하는 놈을 이동 & 디질떄.
				UI_L_Who_Req_Coop ui = (UI_L_Who_Req_Coop)m_Balloon_UI[1].GetUI();
				ui.ui_icon_coopNew();			
			}
			else
			{
				Show_UnderBtUI(false);				
				Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
			}				
		}
			break;
		case eState.ProducingEnd:
		// Clicking a decayed building also reserves ProducingEnd, so it is collected the same way
		// as a finished one.
		case eState.Decay:			
			this.Reserve_State(eState.ProducingEnd);
			break;
		// While a packet is being sent, clicks are ignored.
		case eState.Loading_For_Send_Packet:
		{
		}
			break;
		default:
		{
			Reserve_Ani(eAniState.Producing_Click,eAniState.Producing_Select);
		}
			break;
		}
	}

	public override void Action_After_Loading()
	{
		switch(this.m_State_After_Loading)										
		{
		case BuildingType.eState.Producing:				
			// The candy flag chosen earlier decides how the start request is paid.
			BuildingMgr.Send_StartProducing(m_BuildingData, m_Action_By_Candy); 
			break;
		case BuildingType.eState.ProducingEnd:				// 생산 후 상태.
			// Collecting the output returns the building to Normal, ready for another cycle.
			Click_When_ProducingEnd();
			this.SetState(BuildingType.eState.Normal);
			break;		
		}		
	}

	public  override void Action_After_Waiting()
	{
		// Each reserved target is mapped back to the state that comes before it in the cycle:
		// Producing falls back to Normal, and ProducingEnd falls back to Producing.
		switch(this.m_State_After_Loading)		// 서버대기 후 상태.
		{
			case BuildingType.eState.Producing:				
				this.SetState(BuildingType.eState.Normal);
				break;			
			case BuildingType.eState.ProducingEnd:			
				this.SetState(BuildingType.eState.Producing);				
				break;		
		}
	}

	protected override bool IsPopUp_BalloonUI_Friend( eBUI_Type _Type )
	{
		bool IsActive = false;


		eCoopAbleState m_CoopAbleState	= GetCoopAbleState_Detail();
		eCoopState m_CoopState			= m_BuildingData.GetCoopState();

		// Friends can request a coop only while the building is producing, the request is
		// possible, and no coop exists yet. Accept_Coop shows while a request or acceptance
		// stands, both while producing and once finished.
		if ( this.m_State == BuildingType.eState.Producing )
		{
			switch (_Type) 
			{
			case eBUI_Type.Req_Coop:
				if ( (m_CoopAbleState == eCoopAbleState.Ok) && (m_CoopState == eCoopState.Normal) )
					IsActive = true;
				break;
			case eBUI_Type.Accept_Coop:
				if ( (m_CoopState == eCoopState.Request || m_CoopState == eCoopState.Accept ) )
					IsActive = true;
				break;
			}
		}
		if ( this.m_State == BuildingType.eState.ProducingEnd )
		{
			switch (_Type) 					
			{
			case eBUI_Type.Accept_Coop:
				if ( (m_CoopState == eCoopState.Request || m_CoopState == eCoopState.Accept ) )
					IsActive = true;
				break;			
			}
		}

		return IsActive;
	}

	protected override bool IsPopUp_BalloonUI_Mine( eBUI_Type _Type )
	{
		// While the recipe choice is open, every owner balloon is suppressed.
		if(UiMain.IsOpen_Choice_Recipe() == true )
			return false;

		bool IsActive = false;

		eCoopState m_CoopState = m_BuildingData.GetCoopState();


		if ( this.m_State == BuildingType.eState.Normal )
		{
			switch (_Type) 
			{
			case eBUI_Type.Need_Mepa:
				IsActive = true;
				break;
			}
		}
		else if ( this.m_State == BuildingType.eState.Producing )
		{
			switch (_Type) 
			{
			case eBUI_Type.Who_Req_Coop:
				if ( m_CoopState == eCoopState.Request )
					IsActive = true;
				break;				
			case eBUI_Type.Accept_Coop:				
				if (m_CoopState == eCoopState.Accept )
					IsActive = true;
				break;			
			}
		}
		else if ( this.m_State == BuildingType.eState.ProducingEnd )
		{
			switch (_Type) 
			{
			case eBUI_Type.ProducingFinish_Coop:
				// When finished, exactly one of the two finish balloons is active, chosen by
				// whether a friend accepted.
				if ( m_CoopState != eCoopState.Accept ) // normal 또는 request 일때
					IsActive = true;
				break;				
			case eBUI_Type.ProducingFinish_Coop_byFriend:
				if ( m_CoopState == eCoopState.Accept )
					IsActive = true;
				break;			
			}
		}
		return IsActive;
	}

	protected override void SetState_Mine_Normal()
	{
		base.SetState_Mine_Normal();

		// Going back to Normal clears the coop state and friend info, so the next cycle starts
		// with no partner.
		this.m_BuildingData.Set_CoopState(eCoopState.Normal);
		this.m_BuildingData.Initialize_FriendInfo();

		Show_BalloonUI (eBUI_Type.Need_Mepa,true);			
		// The required powder is written onto balloon slot 11 when that slot exists.
		BalloonUI ui = this.m_Balloon_UI[11];
		if (ui != null) 
		{
			ui.Set_NeedMepa(this.m_BuildingData.m_pItemData.Require_Powder);
		}		
	}

	protected override void SetState_Mine_ProducingEnd()
	{
		Show_GaugeUI (false);
		// All balloons are hidden first, so only the chosen finish balloon remains.
		Hide_Balloon_UI_All ();

		if (m_BuildingData.GetCoopState () == eCoopState.Accept) 
		{			
			// 친구갱신시에 반드시...
			Show_BalloonUI (eBUI_Type.ProducingFinish_Coop_byFriend, true);
		}
		else 
		{			
			Show_BalloonUI (eBUI_Type.ProducingFinish_Coop,true);					
		}
	}
	
	protected override void SetState_Friends(BuildingType.eState _e)
	{
		eCoopState m_CoopState	= m_BuildingData.GetCoopState();

		// The branch is chosen by the current m_State, not by the _e argument.
		switch (this.m_State) 
		{
		case eState.Producing:
		{
			if ( m_CoopState == eCoopState.Request || m_CoopState == eCoopState.Accept )
			{
				// A pending or accepted coop shows Accept_Coop. With no coop, Req_Coop is shown
				// instead.
				Show_BalloonUI (eBUI_Type.Accept_Coop, true);			
			}
			else if ( (m_CoopState == eCoopState.Normal) ) 
			{
				Show_BalloonUI (eBUI_Type.Req_Coop,true);					
			}		
		}
			break;

		case eState.ProducingEnd:
		{
			Hide_Balloon_UI_All ();
			if ( m_CoopState == eCoopState.Request || m_CoopState == eCoopState.Accept )
			{
				Show_BalloonUI (eBUI_Type.Accept_Coop, true);			
			}	
		}
			break;
		default:
		{
			Hide_Balloon_UI_All();			
		}
			break;
		}			
	}

}
