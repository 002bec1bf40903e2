/*
 * Forwards a UI click to the assigned EG component's Click method.
 */
using UnityEngine;

public class Click_EG : MonoBehaviour 
{
	public EG m_EG;
	
	public void ui_icon_visitor()
	{
		m_EG.Click();
	}
}
