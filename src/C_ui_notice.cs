/*
 * Shows a short notice popup. Initialize caches the message label and the root's Animation, and
 * SetText writes the message and plays the "ui_notice" clip. Just_Show toggles visibility by
 * moving the object between the popup layer and a non-rendered layer.
 */
using UnityEngine;

public class C_ui_notice : UiBase 
{
    public enum eLB
    {
        pUp_txt_data,

        Max
    }
    

    private Animation m_Ani;
    private UILabel[] m_textList = new UILabel[(int)eLB.Max];

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
		m_textList[(int)eLB.pUp_txt_data] = Util.FindChild(m_pGO, "ui_alarmPopUp_txt_data").GetComponent<UILabel>();
		m_Ani = m_pGO.GetComponent<Animation>();
	}

	public void SetText(string _strNick, string _strMessage)

	{
		m_textList[(int)eLB.pUp_txt_data].text = _strMessage;
		m_Ani.Play("ui_notice");
	}
	
	
	public override void Just_Show( bool _IsShow ) {
		IsShowing = _IsShow;
		
		if ( _IsShow == true ) {
			ObjLoader.SetLayer_UI_PopUp( m_pGO );
		}
		else {
			ObjLoader.SetLayer_Not_Render( m_pGO );
		}
	}
	
}
