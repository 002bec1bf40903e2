/*
 * Shows a confirmation popup whose message depends on where it was opened from. Open stores the
 * open type and picks the message. The cancel handler reads that stored type to decide whether the
 * friend list closes as well.
 */
using UnityEngine;

public class C_ui_kakaoLogin : UiBase
{
    UILabel m_LB_Text;

    public enum OpenType
    {
        Social_OpenType,
        ShopCash_OpenType,
        Friend_OpenType
    }

    public C_ui_kakaoLogin.OpenType m_OpenType;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        m_LB_Text = Util.FindChild(m_pGO, "ui_kakaoLogin_txt_data").GetComponent<UILabel>();

        Initialize_text(m_pGO, "ui_kakaoLogin_txt_cancel", 70000236);
        Initialize_text(m_pGO, "ui_kakaoLogin_txt_ok", 70000235);
        Initialize_text(m_pGO, "ui_kakaoLogin_txt_title", 70000631);
    }

    public void Open(C_ui_kakaoLogin.OpenType _OpenType)
    {
        m_OpenType = _OpenType;

        int _CSV_ID = 0;

        // Each known type maps to one string table id. Any other value returns early, which keeps
        // the old label text even though m_OpenType already holds the new value.
        switch (m_OpenType)
        {
            case C_ui_kakaoLogin.OpenType.Social_OpenType:
                _CSV_ID = 70000194;
                break;
            case C_ui_kakaoLogin.OpenType.ShopCash_OpenType:
                _CSV_ID = 70000195;
                break;
            case C_ui_kakaoLogin.OpenType.Friend_OpenType:
                _CSV_ID = 70000196;
                break;
            default:
                return;
        }

        m_LB_Text.text = csvLoader.m_string_common.GetName(_CSV_ID);
    }

    public void ui_kakaoLogin_bt_cancel()
    {
        if (m_OpenType == C_ui_kakaoLogin.OpenType.Friend_OpenType)
            UiMain.Hide_FriendList();

        Hide();
    }

    public void ui_kakaoLogin_bt_kakao()
    {
        Hide();
    }
}
