/*
 * Drives a paged quest dialog for a quest record looked up by id. Open loads the record, works out
 * the quest type and page count, and hides optional widgets. It then fills the view for one of
 * three states: intro pages shown one at a time, an in-progress page with a mission counter, or an
 * end page; the last two also list rewards. Hide is overridden to advance intro pages, so every
 * path that really closes the dialog calls base.Hide and turns camera scroll and zoom back on,
 * which Open turned off. Button handlers send quest packets, buy a pass with candy, or jump to the
 * shop or recipe book.
 */
using System;
using UnityEngine;

public class C_ui_quest : UiBase
{
    public enum QuestButtonEnum
    {
        Cash_Button = 0,    
        Max_Count
    }

    public enum QuestSprEnum
    {
        CharImg_Enum = 0,
        Quest_Text_Enum,
        Quest_CharName_Enum,
        Max_Count
    }

    public enum Quest_Ui_State
    {
        Quest_UI_First
        , Quest_UI_Ing
        , Quest_UI_End
    }


    //========================================

    private UIButton[] m_btList = new UIButton[(int)QuestButtonEnum.Max_Count];
    /// <summary>
    /// Indexed by QuestSprEnum; holds the portrait, body text and title objects, each read through
    /// GetComponent when a page is drawn.
    /// </summary>
    private GameObject[] m_QuestSprList = new GameObject[(int)QuestSprEnum.Max_Count];

    /// <summary>
    /// Id of the quest on screen; sent in every quest packet and used to read the current mission
    /// value.
    /// </summary>
    private int m_QuestID;

    /// <summary>
    /// Number of intro pages, set by Open from how many leading Step_Start_String_ID fields are
    /// nonzero (0 to 6); IngPage and EndPage set it to 1.
    /// </summary>
    private int m_MaxPage;
    /// <summary>
    /// One-based number of the intro page on screen; 0 until the first FristSetPage call, which
    /// increments it.
    /// </summary>
    private int m_CurrentPage;
    /// <summary>
    /// True once the intro reaches m_MaxPage; FristSetPage only ever sets it to true, so Open
    /// resets it before starting the intro.
    /// </summary>
    private bool m_LastPage;

    /// <summary>
    /// Quest table row for m_QuestID, loaded by Open; every page method and button handler reads
    /// it, so none of them may run before Open.
    /// </summary>
    D_quest_attribute._Data GetQuestData;

    Quest_Ui_State m_Quest_Ui_State;

    D_string_item P_string_item;
    D_string_quest P_string_quest;
    /// <summary>
    /// Cast to a byte as the first argument of each quest packet; Open sets it only for the five
    /// Char_ID values it matches, so any other id keeps the previous value.
    /// </summary>
    CDefine.ScenarioQuestTypeEnum m_QuestType;

    Color m_Color_Of_Nomal;
    Color m_Color_Of_Basic;

    UISprite m_ui_quest_icon_guide;
    UISprite m_ui_quest_img_guideBg;
    /// <summary>
    /// Mission counter label and its background, shown only on the in-progress page.
    /// </summary>
    UILabel p_CounterObj;
    UISprite p_CounterBgObj;

    UIButton m_ui_quest_bt_end;

    GameObject m_ui_quest_reward;
    UISprite m_ui_quest_icon_reward0;
    UISprite m_ui_quest_icon_reward1;

    UILabel m_ui_quest_txt_reward0;
    UILabel m_ui_quest_txt_reward1;

    GameObject m_ui_quest_bt_goShop;

    /// <summary>
    /// Label of the cash button (found by the name ui_quest_txt_cash); IngPage writes the pass
    /// price into it.
    /// </summary>
    UILabel m_ui_quest_txt_data;

    /// <summary>
    /// Set true by Open and false by each closing path; ui_quest_bt_end uses it to choose between a
    /// plain close and the state-specific close that may send a packet.
    /// </summary>
    bool m_IsOpen;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        // GameObject.Find searches the whole scene by name and skips inactive objects, so each of
        // these widgets must exist and be active when Initialize runs, or GetComponent is called
        // on a null result and throws.
        m_btList[(int)QuestButtonEnum.Cash_Button] = GameObject.Find("ui_quest_bt_cash").GetComponent<UIButton>();

        m_QuestSprList[(int)QuestSprEnum.CharImg_Enum] = GameObject.Find("ui_quest_img_cha");
        m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum] = GameObject.Find("ui_quest_txt_data");
        m_QuestSprList[(int)QuestSprEnum.Quest_CharName_Enum] = GameObject.Find("ui_quest_txt_title");        
        m_ui_quest_icon_guide = GameObject.Find("ui_quest_icon_guide").GetComponent<UISprite>();
        m_ui_quest_img_guideBg = GameObject.Find("ui_quest_img_guideBg").GetComponent<UISprite>();

        m_ui_quest_reward = GameObject.Find("ui_quest_reward");
        m_ui_quest_icon_reward0 = GameObject.Find("ui_quest_icon_reward0").GetComponent<UISprite>();
        m_ui_quest_icon_reward1 = GameObject.Find("ui_quest_icon_reward1").GetComponent<UISprite>();

        m_ui_quest_txt_reward0 = GameObject.Find("ui_quest_txt_reward0").GetComponent<UILabel>();
        m_ui_quest_txt_reward1 = GameObject.Find("ui_quest_txt_reward1").GetComponent<UILabel>();

        m_ui_quest_bt_goShop = GameObject.Find("ui_quest_bt_goShop");

        m_ui_quest_bt_end = GameObject.Find("ui_quest_bt_end").GetComponent<UIButton>();

        p_CounterObj = GameObject.Find("ui_quest_txt_counter").GetComponent<UILabel>();
        p_CounterBgObj = GameObject.Find("ui_quest_img_counterBg").GetComponent<UISprite>();

        m_ui_quest_txt_data = GameObject.Find("ui_quest_txt_cash").GetComponent<UILabel>();

        m_LastPage = false;

        P_string_item = csvLoader.m_string_item;
        P_string_quest = csvLoader.m_string_quest;

        // Both colors are read by key from a DGColor component on this same object.
        DGColor dgC = gameObject.GetComponent<DGColor>();
        m_Color_Of_Nomal = dgC.GetColor("coin_normal");
        m_Color_Of_Basic = dgC.GetColor("error");

        m_IsOpen = false;

        // Static captions, set once from string-table ids.
        Initialize_text(m_pGO, "ui_quest_txt_end", 70000235);
        Initialize_text(m_pGO, "ui_quest_txt_goShop", 70000607);
        Initialize_text(m_pGO, "ui_quest_txt_rewardTitle", 70000583);
    }

    /// <summary>
    /// Works as a page-forward step rather than a close: in the intro state it shows the next page
    /// until m_LastPage is set, and in the other states it does nothing. The closing paths
    /// therefore call base.Hide directly.
    /// </summary>
    public override void Hide()
    {
        if (Util.IsLoging) { Util.Log("++++++++++m_Quest_Ui_State : " + m_Quest_Ui_State); }
        switch (m_Quest_Ui_State)
        {
            case Quest_Ui_State.Quest_UI_First:
                if (m_LastPage == true)
                {
                    return;
                }

                // Passing the current page number makes FristSetPage advance by one, e.g. from
                // page 2 to page 3.
                FristSetPage(m_CurrentPage);
                break;
        }

    }

    public override void Refresh()
    {

    }

    /// <summary>
    /// Takes the text before the first underscore, parses it as an integer and shows that item's
    /// name as the title; for example "1234_x" looks up item 1234. A first part that is not a
    /// number makes Int32.Parse throw.
    /// </summary>
    public void SetCharName(string CharID)
    {

        string strBuffer = CharID;
        string[] strC = strBuffer.Split('_');
        m_QuestSprList[(int)QuestSprEnum.Quest_CharName_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_item.GetName(Int32.Parse(strC[0])));

    }

    /// <summary>
    /// Shows intro page _page + 1. Example with m_MaxPage 3: Open calls it with 0 to show page 1,
    /// each Hide shows the next page, and page 3 sets m_LastPage, reveals the guide and end button,
    /// and stops further paging. With m_MaxPage 0 the page number starts at 1 and never equals it,
    /// so m_LastPage stays false; pages above 6 fall to the default case and leave the text
    /// unchanged.
    /// </summary>
    public void FristSetPage(int _page)
    {
        m_CurrentPage = _page;
        ++m_CurrentPage;

        Util.Log("FristSetPage : " + _page + " / MaxPage : " + m_MaxPage + " / m_CurrentPage : " + m_CurrentPage);

        //except Counter data's
        if (m_CurrentPage == m_MaxPage)
        {
            m_LastPage = true;
        }

        // The mission counter belongs only to the in-progress page, so it is hidden on every intro
        // page.
        ObjLoader.SetLayer_Not_Render(p_CounterObj.gameObject);
        ObjLoader.SetLayer_Not_Render(p_CounterBgObj.gameObject);

        // On the first page the cash button goes to the UIMain layer; when the quest has a guide
        // image, the guide widgets and shop button are hidden here so they appear only on the last
        // page.
        if (m_CurrentPage == 1)
        {
            ObjLoader.SetLayer(m_btList[(int)QuestButtonEnum.Cash_Button].gameObject, (int)CDefine.eLayerIndex.UIMain);

            //guide~~check!
            if (GetQuestData.Step_Guide_Img_01 != 0)
            {
                ObjLoader.SetLayer_Not_Render(m_ui_quest_img_guideBg.gameObject);
                ObjLoader.SetLayer_Not_Render(m_ui_quest_icon_guide.gameObject);
                ObjLoader.SetLayer_Not_Render(m_ui_quest_bt_goShop);
            }
        }

        // On the last page the guide icon and background are shown and the icon takes the sprite
        // named by the guide image id, whether or not that id is nonzero.
        if (m_LastPage == true)
        {
            ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
            ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);

            CheckIsGoShop();

            m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
            m_ui_quest_icon_guide.MakePixelPerfect();

            m_QuestSprList[(int)QuestSprEnum.Quest_CharName_Enum] = GameObject.Find("ui_quest_txt_title");
        }

        // The end button is how the intro is finished, so it is shown only on the last page; Open
        // hid it before the first.
        if (m_LastPage == true)
        {
            ObjLoader.SetLayer_UI(m_ui_quest_bt_end.gameObject);
        }

        // Each case reads the matching numbered Step_Start fields: title from the portrait id,
        // body from the string table, and the portrait sprite. The guide block inside repeats the
        // last-page setup, but only when the guide image id is nonzero.
        switch (m_CurrentPage)
        {
            case 1:
                SetCharName(GetQuestData.Step_Start_Img_01);
                m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_Start_String_ID_01).Desc);
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_Start_Img_01;
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();
                Util.Log("**********************GetQuestData.Step_Start_Img_01 : " + GetQuestData.Step_Start_Img_01);
                if (m_LastPage == true)
                {
                    if (GetQuestData.Step_Guide_Img_01 != 0)
                    {
                        ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
                        ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);
                        m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
                        m_ui_quest_icon_guide.MakePixelPerfect();

                        CheckIsGoShop();
                    }
                }

                break;

            case 2:
                SetCharName(GetQuestData.Step_Start_Img_02);
                m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_Start_String_ID_02).Desc);
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_Start_Img_02;
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();
                Util.Log("**********************GetQuestData.Step_Start_Img_02 : " + GetQuestData.Step_Start_Img_02);
                if (m_LastPage == true)
                {
                    if (GetQuestData.Step_Guide_Img_01 != 0)
                    {
                        ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
                        ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);

                        m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
                        m_ui_quest_icon_guide.MakePixelPerfect();

                        CheckIsGoShop();
                    }
                }
                break;

            case 3:
                SetCharName(GetQuestData.Step_Start_Img_03);
                m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_Start_String_ID_03).Desc);
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_Start_Img_03;
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();
                Util.Log("**********************GetQuestData.Step_Start_Img_03 : " + GetQuestData.Step_Start_Img_03);
                if (m_LastPage == true)
                {
                    if (GetQuestData.Step_Guide_Img_01 != 0)
                    {
                        ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
                        ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);

                        m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
                        m_ui_quest_icon_guide.MakePixelPerfect();

                        CheckIsGoShop();
                    }
                }
                break;

            case 4:
                SetCharName(GetQuestData.Step_Start_Img_04);
                m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_Start_String_ID_04).Desc);
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_Start_Img_04;
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();
                Util.Log("**********************GetQuestData.Step_Start_Img_04 : " + GetQuestData.Step_Start_Img_04);
                if (m_LastPage == true)
                {
                    if (GetQuestData.Step_Guide_Img_01 != 0)
                    {
                        ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
                        ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);

                        m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
                        m_ui_quest_icon_guide.MakePixelPerfect();

                        CheckIsGoShop();
                    }
                }
                break;

            case 5:
                SetCharName(GetQuestData.Step_Start_Img_05);
                m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_Start_String_ID_05).Desc);
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_Start_Img_05;
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();
                Util.Log("**********************GetQuestData.Step_Start_Img_05 : " + GetQuestData.Step_Start_Img_05);
                if (m_LastPage == true)
                {
                    if (GetQuestData.Step_Guide_Img_01 != 0)
                    {
                        ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
                        ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);

                        m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
                        m_ui_quest_icon_guide.MakePixelPerfect();

                        CheckIsGoShop();
                    }
                }
                break;

            case 6:
                SetCharName(GetQuestData.Step_Start_Img_06);
                m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_Start_String_ID_06).Desc);
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_Start_Img_06;
                m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();
                Util.Log("**********************GetQuestData.Step_Start_Img_06 : " + GetQuestData.Step_Start_Img_06);
                if (m_LastPage == true)
                {
                    if (GetQuestData.Step_Guide_Img_01 != 0)
                    {
                        ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
                        ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);

                        m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
                        m_ui_quest_icon_guide.MakePixelPerfect();

                        CheckIsGoShop();
                    }
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Builds the in-progress page. The counter text uses the Step_Ing_Target_ID string as a
    /// format, with {0} the current mission value and {1} the target Misson_Value; e.g. a "{0}/{1}"
    /// mask with 3 of 10 done gives "3/10".
    /// </summary>
    public void IngPage()
    {
        Util.Log("=================IngPage()");
        Util.Log("=================GetQuestData.Step_Ing_Target_ID : " + GetQuestData.Step_Ing_Target_ID);

        string strMask = P_string_quest.GetData(GetQuestData.Step_Ing_Target_ID).Desc;
        Util.Log("=================strMask : " + strMask);

        ObjLoader.SetLayer_UI(p_CounterObj.gameObject);
        ObjLoader.SetLayer_UI(p_CounterBgObj.gameObject);

        p_CounterObj.text = string.Format(strMask, QuestMgr.GetCurrent_Misson_Value(m_QuestID), GetQuestData.Misson_Value);

        SetCharName(GetQuestData.Step_Ing_Img);
        // Pass_Check 0 puts the cash button on the UIMain layer; 1 puts it on the UIPopup layer
        // and writes the candy price Pass_Value into its label; other values leave its layer
        // unchanged.
        if (GetQuestData.Pass_Check == 0)
        {
            ObjLoader.SetLayer(m_btList[(int)QuestButtonEnum.Cash_Button].gameObject, (int)CDefine.eLayerIndex.UIMain);
        }
        else if (GetQuestData.Pass_Check == 1)
        {
            ObjLoader.SetLayer(m_btList[(int)QuestButtonEnum.Cash_Button].gameObject, (int)CDefine.eLayerIndex.UIPopup);

            //< 캔디로 퀘스트를 통과 하시겠습니까?
            string strbf = csvLoader.m_string_common.GetName(73000050);
            string strResult = string.Format(strbf, GetQuestData.Pass_Value);

            m_ui_quest_txt_data.text = strResult;
        }
        

        //guide~~check!
        if (GetQuestData.Step_Guide_Img_01 != 0)
        {
            ObjLoader.SetLayer_UI(m_ui_quest_icon_guide.gameObject);
            ObjLoader.SetLayer_UI(m_ui_quest_img_guideBg.gameObject);

            m_ui_quest_icon_guide.spriteName = GetQuestData.Step_Guide_Img_01.ToString();
            m_ui_quest_icon_guide.MakePixelPerfect();

            CheckIsGoShop();
        }

        // The in-progress view is a single page.
        m_MaxPage = 1;
        m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_Ing_String_ID).Desc);

        m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_Ing_Img;
        m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();

        ShowReward();
    }

    /// <summary>
    /// Builds the completion page: hides the counter and guide background, puts the cash button on
    /// the UIMain layer, fills title, text and portrait from the Step_End fields and lists the
    /// rewards.
    /// </summary>
    public void EndPage()
    {
        ObjLoader.SetLayer_Not_Render(p_CounterObj.gameObject);
        ObjLoader.SetLayer_Not_Render(p_CounterBgObj.gameObject);

        ObjLoader.SetLayer_Not_Render(m_ui_quest_img_guideBg.gameObject);

        SetCharName(GetQuestData.Step_End_Img);

        //btnQuestButton01 보여주기
        ObjLoader.SetLayer(m_btList[(int)QuestButtonEnum.Cash_Button].gameObject, (int)CDefine.eLayerIndex.UIMain);

        m_MaxPage = 1;
        m_QuestSprList[(int)QuestSprEnum.Quest_Text_Enum].GetComponent<UILabel>().text = string.Format("{0}", P_string_quest.GetData(GetQuestData.Step_End_String_ID).Desc);

        m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().spriteName = GetQuestData.Step_End_Img;
        m_QuestSprList[(int)QuestSprEnum.CharImg_Enum].GetComponent<UISprite>().MakePixelPerfect();

        ShowReward();
        //보상을 보여주도록 처리
    }

    /// <summary>
    /// Fills at most two reward slots in the fixed order coin, gold, exp, skipping zero amounts;
    /// gold uses the candy icon. The counter i is the next free slot. Example: coin 0, gold 50, exp
    /// 20 puts gold in slot 0 and exp in slot 1; with coin and gold both nonzero, exp is not shown.
    /// </summary>
    public void ShowReward()
    {
        ObjLoader.SetLayer_UI(m_ui_quest_reward);

        int i = 0;

        if (GetQuestData.Reward_Coin != 0)
        {
            m_ui_quest_txt_reward0.text = (GetQuestData.Reward_Coin).ToString();

            m_ui_quest_icon_reward0.spriteName = "quest_icon_gold";

            m_ui_quest_icon_reward0.MakePixelPerfect();

            ++i;
        }

        if (GetQuestData.Reward_Gold != 0)
        {
            if (0 == i)
            {
                m_ui_quest_txt_reward0.text = (GetQuestData.Reward_Gold).ToString();

                m_ui_quest_icon_reward0.spriteName = "quest_icon_candy";

                m_ui_quest_icon_reward0.MakePixelPerfect();

                ++i;
            }
            else if (1 == i)
            {
                m_ui_quest_txt_reward1.text = (GetQuestData.Reward_Gold).ToString();

                m_ui_quest_icon_reward1.spriteName = "quest_icon_candy";

                m_ui_quest_icon_reward1.MakePixelPerfect();

                ++i;
            }
        }

        if (GetQuestData.Reward_Exp != 0)
        {
            if (2 == i)
            {
                //maxCount...
                return;
            }

            if (0 == i)
            {
                m_ui_quest_txt_reward0.text = (GetQuestData.Reward_Exp).ToString();

                m_ui_quest_icon_reward0.spriteName = "quest_icon_exp";

                m_ui_quest_icon_reward0.MakePixelPerfect();
            }
            else if (1 == i)
            {
                m_ui_quest_txt_reward1.text = (GetQuestData.Reward_Exp).ToString();

                m_ui_quest_icon_reward1.spriteName = "quest_icon_exp";

                m_ui_quest_icon_reward1.MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Entry point for every state; it must run before any other method here, since it loads the
    /// quest row they all read.
    /// </summary>
    public void Open(int QuestID, Quest_Ui_State _State)
    {
        Util.Log("Quest Open ==> QuestID : " + QuestID + " / State : " + _State);

        // Hides the grid, locks camera scroll and zoom, and hides guests and the building guide;
        // the closing paths in UseCandy, ui_quest_bt_goShop and ui_quest_bt_end turn scroll and
        // zoom back on.
        CircleGrid.Show(false);

        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);

        GuestMgr.Hide_All();
        BuildingMgr.GuideShow( false );

        m_QuestID = QuestID;
        m_Quest_Ui_State = _State;

        //QuestData DataTable    
        GetQuestData = csvLoader.m_quest_attribute.GetData(m_QuestID);

        // Maps the quest's Char_ID to the quest type sent with packets; ids not listed keep
        // m_QuestType from the previous Open.
        switch (GetQuestData.Char_ID)
        {
            case 20000009:
                m_QuestType = CDefine.ScenarioQuestTypeEnum.Sage_QuestType;
                break;
            case 20000004:
                m_QuestType = CDefine.ScenarioQuestTypeEnum.Mate_QuestType;
                break;
            case 20000005:
                m_QuestType = CDefine.ScenarioQuestTypeEnum.Thyme_QuestType;
                break;
            case 20000006:
                m_QuestType = CDefine.ScenarioQuestTypeEnum.Chamo_QuestType;
                break;
            case 20000008:
                m_QuestType = CDefine.ScenarioQuestTypeEnum.Darje_QuestType;
                break;

            default:
                break;
        }

        // Page count is the number of leading nonzero Step_Start_String_ID fields. The chain stops
        // at the first zero, so a later nonzero id is ignored. Example: ids 01 to 03 set and 04
        // zero gives 3 pages.
        m_MaxPage = 6;
        m_CurrentPage = 0;

        if (GetQuestData.Step_Start_String_ID_01 == 0)
        {
            m_MaxPage = 0;
        }
        else if (GetQuestData.Step_Start_String_ID_02 == 0)
        {
            m_MaxPage = 1;
        }
        else if (GetQuestData.Step_Start_String_ID_03 == 0)
        {
            m_MaxPage = 2;
        }
        else if (GetQuestData.Step_Start_String_ID_04 == 0)
        {
            m_MaxPage = 3;
        }
        else if (GetQuestData.Step_Start_String_ID_05 == 0)
        {
            m_MaxPage = 4;
        }
        else if (GetQuestData.Step_Start_String_ID_06 == 0)
        {
            m_MaxPage = 5;
        }
        else
        {
            m_MaxPage = 6;
        }

        Util.Log("m_MaxPage : " + m_MaxPage);

        //unactive GuideQuest...
        ObjLoader.SetLayer_Not_Render(m_ui_quest_icon_guide.gameObject);
        ObjLoader.SetLayer_Not_Render(m_ui_quest_reward);

        // The shop button stays hidden until a page method shows it through CheckIsGoShop.
        ObjLoader.SetLayer_Not_Render(m_ui_quest_bt_goShop);

        switch (m_Quest_Ui_State)
        {
            case Quest_Ui_State.Quest_UI_First :
                // Must be cleared before the first page, since FristSetPage never resets it and a
                // previous quest may have left it true.
                m_LastPage = false;
                ObjLoader.SetLayer_Not_Render(m_ui_quest_bt_end.gameObject);
                FristSetPage(m_CurrentPage);
                break;

            case Quest_Ui_State.Quest_UI_Ing :
                // The in-progress and end states show the end button at once, as they have only
                // one page.
                IngPage();
                ObjLoader.SetLayer_UI(m_ui_quest_bt_end.gameObject);
                break;

            case Quest_Ui_State.Quest_UI_End :
                EndPage();
                ObjLoader.SetLayer_UI(m_ui_quest_bt_end.gameObject);
                break;

            default:
                break;
        }

        // Selects the state-specific branch in ui_quest_bt_end.
        m_IsOpen = true;
    }

    /// <summary>
    /// Asks for confirmation with the pass price Pass_Value formatted into a common string;
    /// UseCandy receives the answer.
    /// </summary>
    public void ui_quest_bt_cash()
    {
        Util.Log("=================================ui_quest_bt_cash()========================");

        //< 캔디로 패스권을 구입하시겠습니까?
        string strbf = csvLoader.m_string_common.GetName(70000094);
        string strResult = string.Format(strbf, GetQuestData.Pass_Value);

        MsgBox.Popup(strResult, ePopupStyle.YesNo, UseCandy, 0);
    }

    /// <summary>
    /// Runs on the Yes/No answer; No does nothing. With enough candy it sends the candy quest-end
    /// packet with the quest type, id and 2, then closes. Otherwise it shows the shortfall, e.g.
    /// Pass_Value 30 with 12 candy gives 18.
    /// </summary>
    public void UseCandy(bool _IsOk)
    {
        Util.Log("++++++++++ Call UseCandy : " + _IsOk);

        if (_IsOk)
        {
            Util.Log("++++++++++ m_MyInfo.GetCandy() : " + Global.m_MyInfo.GetCandy() + " // Misson_Value : " + GetQuestData.Misson_Value);

            if (Global.m_MyInfo.GetCandy() >= GetQuestData.Pass_Value)
            {
                PacketSendMgr.Send_PK_CM_USE_CANDY_END_QUEST((byte)m_QuestType, m_QuestID, 2);

                // base.Hide is called because this class's Hide only turns pages.
                base.Hide();
                Global.Set_EnableCamScroll(true);
                Global.Set_EnableCamZoom(true);

                UiMain.Show_DefaultUI(true);

                m_IsOpen = false;
            }
            else
            {
                //캔디가 모자랍니다.
                MsgBox.Popup_NotEnough_Candy((int)GetQuestData.Pass_Value - Global.m_MyInfo.GetCandy());
            }
        }

    }

    /// <summary>
    /// Handles the shop button per state; the end state does nothing. Both handled states close the
    /// dialog first and restore camera control.
    /// </summary>
    public void ui_quest_bt_goShop()
    {
        Util.Log("++++++++++ Call ui_quest_bt_goShop() +" + m_Quest_Ui_State);
        switch (m_Quest_Ui_State)
        {
            case Quest_Ui_State.Quest_UI_First :
                // Reports the quest as in progress (state 1) with the current mission value before
                // closing.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( (byte)m_QuestType, m_QuestID, 1, QuestMgr.GetCurrent_Misson_Value(m_QuestID) );

                base.Hide();
                Global.Set_EnableCamScroll(true);
                Global.Set_EnableCamZoom(true);

                UiMain.Show_DefaultUI( true );

                m_IsOpen = false;

                {
                    // Integer division by 10,000,000 keeps what lies above the lowest seven
                    // digits, e.g. 61234567 gives 6. In this state 6 stores the id for a later
                    // shop visit, 4 opens the recipe book now, and anything else clears the stored
                    // id.
                    int isgoShop = GetQuestData.IsGoShop / 10000000;

                    if (isgoShop == 6)
                    {
                        Global.m_MyInfo.m_DirectGoShop = GetQuestData.IsGoShop;
                    }
                    else if (isgoShop == 4)
                    {      
                        UiMain.Show_RecipeBook(GetQuestData.IsGoShop);
                    }
                    else
                    {
                        Global.m_MyInfo.m_DirectGoShop = 0;
                    }
                }

                // The guest's quest state is switched to in progress here only in offline mode.
                if( Global.__IsOnlineMode == false)
                {
                    GuestMgr.ChangeQuest(GetQuestData.Char_ID, QuestData.HaveQuestState.HaveQuest_Progress_State);
                }

                break;

            case Quest_Ui_State.Quest_UI_Ing :
                base.Hide();
                Global.Set_EnableCamScroll(true);
                Global.Set_EnableCamZoom(true);

                UiMain.Show_DefaultUI( true );

                m_IsOpen = false;

                Util.Log("++++++++++ GetQuestData.Misson_ID : " + GetQuestData.Misson_ID);

                if (csvLoader.m_shop_renewal_attribute == null)
                {
                    Util.Log("++++++++++ csvLoader.m_shop_renewal_attribute == null");
                }

                // shop or recipeBook
                {
                    // Same leading-digit test, but here 6 opens the renewed shop at once, 4 the
                    // recipe book, and any other value opens nothing.
                    int isgoShop = GetQuestData.IsGoShop / 10000000;

                    if (isgoShop == 6)
                    {
                        UiMain.ShowShopRenewal(GetQuestData.IsGoShop);
                    }
                    else if (isgoShop == 4)
                    {                    
                        UiMain.Show_RecipeBook(GetQuestData.IsGoShop);
                    }   
                }		

                break;
        }

    }

    /// <summary>
    /// Closes nothing itself: in the intro state before the last page it calls the overridden Hide,
    /// which shows the next page; in every other case it does nothing.
    /// </summary>
    public void ui_quest_bt_close()
    {
        if (Util.IsLoging) { Util.Log("++++++++++ui_quest_bt_close / m_Quest_Ui_State : " + m_Quest_Ui_State + " / m_LastPage : " + m_LastPage); }
        switch (m_Quest_Ui_State)
        {
            case Quest_Ui_State.Quest_UI_First :
                if (m_LastPage == false)
                {
                    //btn_close
                    Hide();
                }
                break;

            case Quest_Ui_State.Quest_UI_Ing :
                break;

            case Quest_Ui_State.Quest_UI_End :
                break;

            default:
                break;
        }
    }
    


    /// <summary>
    /// Finishes the dialog. If Open has not run since the last close it just closes. Otherwise the
    /// intro state reports the quest in progress (and, offline, updates the guest), the in-progress
    /// state only closes, and the end state sends the quest-complete packet. Each branch restores
    /// the camera, default UI, guests and building guide.
    /// </summary>
    public void ui_quest_bt_end()
    {
        if (Util.IsLoging) { Util.Log("++++++++++c_ui_quest Hide() : m_IsOpen : " + m_IsOpen); }

        if (m_IsOpen == false)
        {
            base.Hide();
            Global.Set_EnableCamScroll(true);
            Global.Set_EnableCamZoom(true);

            UiMain.Show_DefaultUI(true);

            GuestMgr.Show_All_By_Zoom();
            BuildingMgr.GuideShow( true );

            m_IsOpen = false;
        }
        else
        {
            Util.Log("++++++++++m_Quest_Ui_State : " + m_Quest_Ui_State);
            switch (m_Quest_Ui_State)
            {
                case Quest_Ui_State.Quest_UI_First:
                    Util.Log("++++++++++Quest_UI_First Close Event");
                    //server...
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( (byte)m_QuestType, m_QuestID, 1, QuestMgr.GetCurrent_Misson_Value(m_QuestID) );

                    base.Hide();
                    Global.Set_EnableCamScroll(true);
                    Global.Set_EnableCamZoom(true);

                    UiMain.Show_DefaultUI(true);

                    GuestMgr.Show_All_By_Zoom();
                    BuildingMgr.GuideShow( true );

                    m_IsOpen = false;

                    if( Global.__IsOnlineMode == false)
                    {
                        GuestMgr.ChangeQuest(GetQuestData.Char_ID, QuestData.HaveQuestState.HaveQuest_Progress_State);
                    }
                    break;

                case Quest_Ui_State.Quest_UI_Ing:
                    Util.Log("++++++++++Quest_UI_Ing Close Event");

                    base.Hide();
                    Global.Set_EnableCamScroll(true);
                    Global.Set_EnableCamZoom(true);

                    UiMain.Show_DefaultUI(true);

                    GuestMgr.Show_All_By_Zoom();
                    BuildingMgr.GuideShow( true );

                    m_IsOpen = false;
                    break;

                case Quest_Ui_State.Quest_UI_End:
                    Util.Log("++++++++++Quest_UI_End Close Event");

                    PacketSendMgr.Send_PK_CM_COMPLETE_QUEST((byte)m_QuestType, m_QuestID);

                    base.Hide();
                    Global.Set_EnableCamScroll(true);
                    Global.Set_EnableCamZoom(true);

                    UiMain.Show_DefaultUI(true);

                    GuestMgr.Show_All_By_Zoom();
                    BuildingMgr.GuideShow( true );
                    m_IsOpen = false;
                    
                    break;

                default:
                    break;
            }
        }
    }
    
    /// <summary>
    /// Shows the shop button when the quest has a shop or recipe-book target (IsGoShop nonzero) and
    /// hides it otherwise.
    /// </summary>
    public void CheckIsGoShop()
    {
        if (GetQuestData.IsGoShop != 0)
        {
            ObjLoader.SetLayer_UI(m_ui_quest_bt_goShop);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_ui_quest_bt_goShop);
        }
    }
}
