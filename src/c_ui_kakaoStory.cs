/*
 * Hides all UI, takes a screenshot, opens it in the post-image screen, then restores the default
 * UI; in the editor the capture is skipped.
 */
using UnityEngine;

public class C_ui_kakaoStory : UiBase
{
    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);
        Initialize_text(m_pGO, "ui_kakaoStory_txt_bt", 70000591);
    }

    public void ui_kakaoStory_bt_bt()
    {
        UiMain.HideAll();

        if (Util.isEditor)
            UiMain.Show_DefaultUI(true);
        else
            this.Invoke("ScreenShot_RightNow", 1F);
    }

    private void ScreenShot_RightNow()
    {
        PhonePlugin.CaptureScreenshot();
        UiMain.Open_Post_Image(eTypeOfPost.ScreenShot, 0, false);
        UiMain.Show_DefaultUI(true);
    }

    public void ui_kakaoStory_bt_cancel()
    {
        this.Hide();
        UiMain.Show_DefaultUI(true);
    }
}
