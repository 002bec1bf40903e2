/*
 * Handles clicks and balloon rules for a bonus box building. A click opens its balloon and sends a
 * get request keyed by the building's key, and the BonusBox balloon is the only one it allows.
 */
using UnityEngine;

public class BuildingType_BonusBox : BuildingType
{    
	public BuildingType_BonusBox(BuildingData _parent) : base(_parent, true) 
	{

	}

	protected override bool IsPopUp_BalloonUI_Mine( eBUI_Type _Type )
	{
		if(UiMain.IsOpen_Choice_Recipe() == true )
			return false;

		bool IsActive = false;

		switch (_Type) 
		{
		case eBUI_Type.BonusBox:
			IsActive = true;
			break;	
		}

		return IsActive;
	}

	protected override void Click_When_Playing()
	{
		__Log ("BonusBox Click" + this.m_BuildingData.m_FriendInfo.UserKey + ", nick :"+m_BuildingData.m_FriendInfo.NickName);	
		Show_BalloonUI (eBUI_Type.BonusBox, true);


		// The request is sent after the balloon is shown, so the balloon opens even before the
		// server answers.
		BonusBoxMgr.Send_Get(this.m_BuildingData.GetUKey());
	}
	
	public override void Set_UI_Layer( int _UI_Layer )
	{		
	}

}
