using UnityEngine;

/// <summary>
/// Click listener of the pending-request balloon (ui_icon_coopNew) over the owner's producing table:
/// it opens the profile of the friend who asked to coop on it.
/// </summary>
public class UI_L_Who_Req_Coop : MonoBehaviour
{
	public BuildingData m_BuildingData = null;

	public void ui_icon_coopNew()
	{
		if( null == m_BuildingData )
			return;

		UiMain.OpenSocial( eTaps.UserInfo, m_BuildingData.m_FriendInfo.UserKey );
	}
}
