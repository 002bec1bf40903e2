using UnityEngine;

/// <summary>
/// Sits on a heart balloon (ui_icon_heart / ui_icon_heart_friend); a touch on the balloon goes to its HG.
/// </summary>
public class Click_HG : MonoBehaviour
{
	public HG m_HG;

	void OnClick()
	{
		if( null != m_HG )
			m_HG.Click();
	}
}
