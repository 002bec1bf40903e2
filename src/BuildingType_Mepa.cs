using UnityEngine;

/// <summary>
/// Cooking table: a recipe chosen in the recipe book (Button_Recipe) is reserved, sent after the
/// loading gauge, and cooks for its Harvest_Time; a tap on the finished cook harvests it. Candy
/// finishes a cook at once.
/// </summary>
public class BuildingType_Mepa : BuildingType
{
	public BuildingType_Mepa(BuildingData _parent) : base(_parent, false)
	{
	}

	/// <summary>
	/// A cook (_2_Producing) is cooking or finished by the time left; anything else is as for a
	/// plain building.
	/// </summary>
	protected override void SetState_ByRemainTime(eBS_ByServer _BuildingState)
	{
		if (_BuildingState != eBS_ByServer._2_Producing)
		{
			base.SetState_ByRemainTime(_BuildingState);
			return;
		}

		this.m_remainTime = this.m_Harvest_End_Time - m_Tick;
		this.SetState(this.m_remainTime <= 0.0f ? eState.ProducingEnd : eState.Producing);
	}

	/// <summary>
	/// The gauge fills over the cook's Harvest_Time.
	/// </summary>
	public override void UpdateState_Producing(float _DeltaTime)
	{
		D_cook_attribute._Data _Cook = csvLoader.m_cook_attribute.GetData(m_Cook_ID);
		this.Set_GaugeUI_Value(1.0f - this.m_remainTime / _Cook.Harvest_Time);

		if (this.m_remainTime <= 0)
		{
			this.SetState(eState.ProducingEnd);
		}
	}

	/// <summary>
	/// The plain bar, with the recipe book while the table is free and the candy finish while it
	/// cooks.
	/// </summary>
	public override void Show_UnderBtUI(bool _Direct_Edit)
	{
		base.Show_UnderBtUI(_Direct_Edit);

		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		if (ui == null || ui.IsShowing == false)
		{
			return;
		}

		if (this.m_State == eState.Normal)
		{
			ui.AddButton(eUnderBt.recipe, Button_Recipe);
		}
		else if (this.m_State == eState.Producing)
		{
			ui.SetBuildingType(this);
			ui.AddButton(eUnderBt.candy, Button_Buy_Fast_Producing);
		}

		ui.Refresh_Animation();
	}

	protected override void Click_When_Playing()
	{
		switch (this.m_State)
		{
		case eState.ProducingEnd:
		case eState.Decay:
			this.Reserve_State(eState.ProducingEnd);
			break;
		case eState.Loading_For_Send_Packet:
		case eState.Waiting_For_Receive_Packet:
			break;
		default:
			base.Click_When_Playing();
			break;
		}
	}

	/// <summary>
	/// After the loading gauge: the reserved recipe is sent, or the finished cook harvested.
	/// </summary>
	public override void Action_After_Loading()
	{
		switch (this.m_State_After_Loading)
		{
		case eState.Producing:
			if (m_Reserved_RecipeData != null)
			{
				BuildingMgr.Send_Buy_Recipe(m_Reserved_RecipeData.m_Attr.Chef_ID, m_Reserved_RecipeData.m_ID, m_Reserved_Recipe_Index, m_Reserved_RecipeData.m_Grade, m_BuildingData);
			}
			break;
		case eState.ProducingEnd:
			Click_When_ProducingEnd();
			break;
		}
	}

	/// <summary>
	/// With no answer, the table goes back to the state before the reserved action.
	/// </summary>
	public override void Action_After_Waiting()
	{
		switch (this.m_State_After_Loading)
		{
		case eState.Producing:
			this.SetState(eState.Normal);
			break;
		case eState.ProducingEnd:
			this.SetState(eState.Producing);
			break;
		}
	}

	protected override bool IsPopUp_BalloonUI_Mine(eBUI_Type _Type)
	{
		return this.m_State == eState.ProducingEnd && _Type == eBUI_Type.ProducingFinish_Coop;
	}

	protected override void SetState_Mine_ProducingEnd()
	{
		Show_GaugeUI(false);
		Hide_Balloon_UI_All();
		Show_BalloonUI(eBUI_Type.ProducingFinish_Coop, true);
	}
}
