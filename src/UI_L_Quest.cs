using UnityEngine;

/// <summary>
/// Sits on the balloon over a special guest (ui_icon_manager); a touch on the balloon acts as a touch
/// on the guest: the manager opens the manager panel, a quest giver its quest.
/// </summary>
public class UI_L_Quest : MonoBehaviour
{
	public Guest_Special m_pGuest;

	void OnClick()
	{
		if( null != m_pGuest )
			m_pGuest.Click();
	}
}
