/*
 * Popup offering account linking. Open chooses the explanation text from where the popup was
 * opened. Each account button records the chosen account type in two Global fields and then logs
 * out of the current session.
 */
using UnityEngine;

public class C_ui_linkagePopup : UiBase
{
    UILabel m_LB_data;
    UIButton m_Bt_GL;
    UIButton m_Bt_FB;
    UIButton m_Bt_GP;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        Initialize_text(m_pGO, "ui_linkagePopup_txt_title", 70000779);
        Initialize_text(m_pGO, "ui_linkagePopup_txt_close", 70000678);

        m_LB_data = Util.FindChild(m_pGO, "ui_linkagePopup_txt_data").GetComponent<UILabel>();
        // m_Bt_GL holds the ralratia button; unlike the other two buttons, this class never hides
        // it.
        m_Bt_GL = Util.FindChild(m_pGO, "ui_linkagePopup_bt_ralratia").GetComponent<UIButton>();
        m_Bt_FB = Util.FindChild(m_pGO, "ui_linkagePopup_bt_facebook").GetComponent<UIButton>();
        m_Bt_GP = Util.FindChild(m_pGO, "ui_linkagePopup_bt_google").GetComponent<UIButton>();
    }

    public void Open(eAccountOpenFrom _Type)
    {
        Util.Log("Open Link Account Type=" + _Type);

        // LevelUp and BuyCandy get their own message ids. Every other source uses the same shared
        // id, which is also the initial value.
        int _Msg = 70000780;

        switch (_Type)
        {
            case eAccountOpenFrom.LevelUp:
                _Msg = 70000781;
                break;

            case eAccountOpenFrom.BuyCandy:
                _Msg = 70000782;
                break;

            default:
                _Msg = 70000780;
                break;
        }

        m_LB_data.text = csvLoader.m_string_common.GetName(_Msg);

        // On device only the ralratia button stays visible; facebook and google are hidden and stay
        // hidden for the life of this popup.
        if (!Util.isEditor)
        {
            ObjLoader.Show_UI(m_Bt_FB.gameObject, false);
            ObjLoader.Show_UI(m_Bt_GP.gameObject, false);
        }
    }

    public void ui_linkagePopup_bt_close()
    {
        Hide();
    }

    /// <summary>
    /// Both Global fields are set before OnLogOut runs, so they already hold the new value whatever
    /// OnLogOut reads. The three account buttons differ only in the eLCA value passed.
    /// </summary>
    void LogOut(eLCA _type)
    {
        Global.m_Direct_Link = _type;
        Global.m_Last_Connected_Account = _type;

        m_GameMain.OnLogOut(true);
    }

    public void ui_linkagePopup_bt_facebook()
    {
        LogOut(eLCA.facebook);
    }

    public void ui_linkagePopup_bt_google()
    {
        LogOut(eLCA.google);
    }

    public void ui_linkagePopup_bt_ralratia()
    {
        LogOut(eLCA.ralratia);
    }
}
