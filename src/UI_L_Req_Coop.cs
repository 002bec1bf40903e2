using UnityEngine;

/// <summary>
/// Click listener of the coop request balloon (ui_icon_coop) over a producing table in a friend's
/// house; BuildingType_Coop also calls it when the table itself is clicked. It opens the coop panel,
/// where joining the coop is chosen.
/// </summary>
public class UI_L_Req_Coop : MonoBehaviour
{
	public BuildingData m_BuildingData = null;

	public void ui_icon_coop()
	{
		if( Util.IsLoging && null != m_BuildingData )
			Util.Log( "UI_L_Req_Coop.ui_icon_coop UKey : " + m_BuildingData.GetUKey() );

		UiMain.Open_Coop_Buy();
	}
}
