/*
 * Handles the owner's click on a decoration building by building a bottom button bar. Edit, sell,
 * info and inventory buttons are added according to the player's level.
 */
using UnityEngine;

public class BuildingType_Exterior : BuildingType
{

	public BuildingType_Exterior(BuildingData _parent) : base(_parent, false)
	{
		
	}
    	
	protected override bool IsPopUp_BalloonUI_Mine( eBUI_Type _Type )
	{
		return false;
	}

	
	protected override void Click_When_Playing()
	{
		UiMain.Hide_FriendList();
		UiMain.Show(eUI.UnderBt, true);
		UiMain.Refresh(eUI.UnderBt);						
		
		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
				
		Add_Button_Edit_After_Check(ui);		

		// Below Touch_Lv the bar is hidden again and the method returns before Refresh_Animation.
		if ( this.m_Current_Level() >= this.m_pLimited.Sale_Lv )
			ui.AddButton(eUnderBt.sell, Button_Sell);			
						
		if ( this.m_Current_Level() >= this.m_pLimited.Touch_Lv )
		{
			ui.AddButton(eUnderBt.info, Button_Info);
			// 재료보유량
			Add_Inven(ui);
			Reserve_Ani(eAniState.Producing_Click,eAniState.Producing_Select);
		}
		else
		{
			UiMain.Show(eUI.UnderBt,false);
			UiMain.Show_DefaultUI(true);
		    return;
		}
		
		ui.Refresh_Animation();
	}
	
	public override void Set_UI_Layer( int _UI_Layer )
	{		
	}

}
