/*
 * Shows a floating balloon icon and, for one kind of guest, a guide arrow above a special guest.
 * Init builds the icon object once under the balloon UI parent, attaches a UI_L_Quest component
 * that points back at the guest, and leaves the child sprite unrendered. SetComplete and
 * SetQuestState restyle or hide that sprite and skip repeated values, while Show, CheckGuideUpdate
 * and SetPos are driven by the owning guest. Guide-arrow handling runs only after SetIsCeylon.
 * Release destroys the sprite, the root and the arrow.
 */
using UnityEngine;

public class Guest_Icon
{
    enum GetMoneyState
	{
		GetMoney_Ok		= 0,
		GetMoney_None	= 1,
    }

    public enum QuestState
	{
		Quest_Have		= 0,
		Quest_Ing		= 1,
		Quest_End		= 2,
		Quest_None      = 3,
    }

    private GameObject m_GO;
    private GameObject m_GuideObj;
    private bool m_IsInit;
    private Transform m_Child_Icon;
    private bool m_IsCeylon;
    private Guest m_pGuest;
    private QuestState m_QuestState;
    /// <summary>
    /// Holds the last SetComplete result: -1 means none applied yet, 0 means hidden and 1 means the
    /// complete sprite is shown. Because it starts at -1, the first call always takes effect.
    /// </summary>
    private int m_BackupComplete = -1;

    public void Init(Guest_Special _pSpecial_Guest)
	{
        if (m_IsInit == false)
        {
	        Transform BalloonUI_Child = Global.Get_BalloonUI_Parent(false);
	        
            m_GO = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_manager", BalloonUI_Child);
	        
            m_IsInit = true;
            m_QuestState = QuestState.Quest_None;

            // The first child is the sprite that later calls restyle. Init must run before
            // SetComplete, which uses it without a null check.
            m_Child_Icon = (Transform)m_GO.transform.GetChild(0);
            ObjLoader.SetLayer_Not_Render(m_Child_Icon.gameObject);

            m_GO.AddComponent("UI_L_Quest");
            UI_L_Quest L_Quest = m_GO.GetComponent<UI_L_Quest>();
			L_Quest.m_pGuest = _pSpecial_Guest;
        }

		// Runs on every call, so a repeat Init keeps the existing icon object and only updates the
		// guest reference Show writes to.
		m_pGuest = _pSpecial_Guest;
    }

    public void SetIsCeylon()
    {
	    m_IsCeylon = true;
    }
    public void SetComplete(bool IsComplete)
    {
        // Repeated calls with the same value return early, so the animation does not restart. For
        // example, true, true, false applies the first and third calls only.
        if (m_BackupComplete == 1 && IsComplete == true)
	        return;
        if (m_BackupComplete == 0 && IsComplete == false)
	        return;

        if (IsComplete == true)
        {
            ObjLoader.SetLayer_UI(m_Child_Icon.gameObject);

            m_Child_Icon.gameObject.GetComponent<UISprite>().spriteName = "balloon_icon_coinEnd";
            m_Child_Icon.gameObject.GetComponent<UISprite>().MakePixelPerfect();

            m_Child_Icon.animation.Play("ui_icon_img_manager0");

            m_BackupComplete = 1;
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_Child_Icon.gameObject);
            m_BackupComplete = 0;
        }
    }

    public void SetQuestState(QuestState _State)
    {
        // Before Init the call is ignored and the state is not recorded. After Init a repeat of
        // the current state does nothing.
        if (m_IsInit == true && m_QuestState != _State)
        {
	        m_QuestState = _State;

	        switch(_State)
	        {
	        // Only Quest_Have makes the icon visible. Every other state hides the whole root
	        // object.
	        case QuestState.Quest_Have:

		        ObjLoader.Show_UI(m_GO, true);

		        if (m_Child_Icon != null)
		        {
			        ObjLoader.SetLayer_UI(m_Child_Icon.gameObject);

			        m_Child_Icon.gameObject.GetComponent<UISprite>().spriteName = "balloon_icon_manager0";
			        m_Child_Icon.gameObject.GetComponent<UISprite>().MakePixelPerfect();

			        m_Child_Icon.animation.Play("ui_icon_img_manager1");
		        }

		        break;
	        case QuestState.Quest_End:

                ObjLoader.Show_UI(m_GO, false);

                break;
            case QuestState.Quest_Ing:

                ObjLoader.Show_UI(m_GO, false);

                break;
	        case QuestState.Quest_None:

                ObjLoader.Show_UI(m_GO, false);

                break;
	        }
        }
    }

    public void Release()
    {
        if (m_Child_Icon != null)
            if (m_Child_Icon.gameObject != null)
                ObjLoader.Destroy(m_Child_Icon.gameObject);

        if (m_GO != null)
            ObjLoader.Destroy(m_GO);
         
        if (m_GuideObj != null)
            ObjLoader.Destroy(m_GuideObj);
    }

    public bool CheckGuide()
    {
        // True if any of the five guide checks returns 1 for argument 6.
        if (1 == QuestMgr.Checking_SageGuideType(6) ||
            1 == QuestMgr.Checking_ThymeGuideType(6) ||
            1 == QuestMgr.Checking_ChamoGuideType(6) ||
            1 == QuestMgr.Checking_DarjeGuideType(6) ||
			1 == QuestMgr.Checking_MateGuideType(6))
            return true;

        return false;
    }
    public void CheckGuideUpdate()
    {
	    if (false == m_IsCeylon)
		    return;
	    
	    if (CheckGuide() == true)
	    {
		    // The arrow is created lazily under the UI camera and then reused. Later changes
		    // switch it between render layers instead of destroying it.
		    if (m_GuideObj == null)
            {
                    m_GuideObj = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_common_img_guideArrow", Global.GetUICamera().transform);
            }

            ObjLoader.SetLayer_UI(m_GuideObj);
        }
        else if (m_GuideObj != null)
        {
            ObjLoader.SetLayer_Not_Render(m_GuideObj);
        }
    }
	public void Show(bool IsShow)
	{
		if (m_pGuest != null)
		{
			// Tells the guest whether its UI position needs updating, so positions are tracked
			// only while the icon is shown.
			m_pGuest.m_NeedUpdateUIPos = IsShow;
		}

		if (IsShow == true)
		{
			if (m_IsCeylon == true)
			{
                // On a Ceylon guest with the complete state set, the sprite is swapped to a
                // different image without the animation SetComplete plays.
                if (m_BackupComplete == 1 && m_Child_Icon != null)
                {
                    ObjLoader.SetLayer_UI(m_Child_Icon.gameObject);

                    m_Child_Icon.gameObject.GetComponent<UISprite>().spriteName = "balloon_icon_M";
                    m_Child_Icon.gameObject.GetComponent<UISprite>().MakePixelPerfect();
                }

				if (CheckGuide() == true)
				{
					if (m_GuideObj == null)
                    {
                        m_GuideObj = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_common_img_guideArrow", Global.GetUICamera().transform);
                    }

                    ObjLoader.SetLayer_UI(m_GuideObj);
                }
				else
				{
					if (m_GuideObj != null)
					{
						ObjLoader.SetLayer_Not_Render(m_GuideObj);
					}
				}
			}
			else
			{
				// Non-Ceylon guests reappear only in Quest_Have, and other states stay hidden.
				switch(m_QuestState)
				{
				case QuestState.Quest_Have:
					{
						ObjLoader.Show_UI(m_GO, true);
					}break;
				}
			}
		}
		else
		{
			// A non-null child means Init ran, which is also when m_GO is set.
			if (m_Child_Icon != null)
				ObjLoader.SetLayer_Not_Render(m_GO);

			if (m_GuideObj != null)
                ObjLoader.SetLayer_Not_Render(m_GuideObj);
		}
	}

    public void SetPos(Vector3 pos)
    {
	    if (m_IsInit == false)
	        return;
	    if (m_GO == null)
	        return;
	    
        // The arrow shares the icon's position.
        m_GO.transform.position = pos;
        if (m_GuideObj != null)
            m_GuideObj.transform.position = pos;
    }
}
