/*
 * Builds and switches the friend-adding tabs of the social window. Initialize creates four
 * AddFriendBase tabs in a fixed array order and inits each with its type and a count. It also
 * reads two colours and fills labels from string ids, choosing the account button's label by the
 * last connected account. Open shows the popup layer on the Invite tab, and shows the account
 * button only for facebook or google. The top buttons route to ShowTab, which shows exactly one
 * tab, and topBt4 sends a game request through PhonePlugin.
 */
using UnityEngine;

public class Tap_AddFriend : Tap_
{
    private GameObject              m_pGO;
    private AddFriendBase[]         mTabs;
    private AddFriendBase.Type      mCurTab;
    private UILabel                 mRandomCountText;
    private byte                    mSearchPage = 1;
    private byte                    mRandomInfoPage;
    private UIInput                 mSearchInput;
    private Color                   mNormalColor;
    private Color                   mActiveColor;
	// 구글 플러스나 페이스북에 게임 초대 및 요청 보내기 위해...
	private GameObject			    m_GO_Add_byAccount;

    public override void Initialize()
    {
        base.Initialize();
		m_pGO = GameObject.Find("ui_socialFind");

        mCurTab = AddFriendBase.Type.Invite;
        // Slots are indexed by (int)AddFriendBase.Type in ShowTab and the getters, so each tab
        // must sit at its type's integer value.
        mTabs = new AddFriendBase[4];
        mTabs[0] = new AddInviteTab();
        mTabs[1] = new AddRandomTab();
        mTabs[2] = new Add_ComeBack_FriendTab();
        mTabs[3] = new AddSearchTab();

        // Only the search tab gets 8, the same page size that AddSearchTab uses for
        // Global.m_KakaoRestUser.
        mTabs[0].Init(mSocial, this, AddFriendBase.Type.Invite, 6);
        mTabs[1].Init(mSocial, this, AddFriendBase.Type.Random, 6);
        mTabs[2].Init(mSocial, this, AddFriendBase.Type.ComeBack, 6);
        mTabs[3].Init(mSocial, this, AddFriendBase.Type.Search, 8);

        DGColor dgColor = mSocial.GetComponent<DGColor>();
        mNormalColor = dgColor.GetColor("mNormalColor");
        mActiveColor = dgColor.GetColor("mActiveColor");
	
        Initialize_text(m_pGO, "ui_socialFind_txt_topBt0", 70000691);
        Initialize_text(m_pGO, "ui_socialFind_txt_topBt1", 70000120);
        Initialize_text(m_pGO, "ui_socialFind_txt_topBt2", 70000692);
        Initialize_text(m_pGO, "ui_socialFind_txt_topBt3", 70000639);
		Initialize_text(m_pGO, "ui_socialInfo_txt_sub0_0", 70000641);
		
		// This label is set only for these two accounts; Open hides the button for any other.
		if (Global.m_Last_Connected_Account == eLCA.facebook)	Initialize_text(m_pGO, "ui_socialFind_txt_topBt4", 70000800);
		else if (Global.m_Last_Connected_Account == eLCA.google)	Initialize_text(m_pGO, "ui_socialFind_txt_topBt4", 70000801);
		m_GO_Add_byAccount = Util.FindChild(m_pGO, "ui_socialFind_bt_topBt4");
		
		Initialize_text(m_pGO, "ui_socialFind_txt_reward0", 70000634);
		Initialize_text(m_pGO, "ui_socialFind_txt_reward1", 70000635);
		Initialize_text(m_pGO, "ui_socialFind_txt_reward2", 70000636);
		Initialize_text(m_pGO, "ui_socialFind_txt_reward3", 70000637);
		Initialize_text(m_pGO, "ui_socialFind_txt_reward4", 70000638);
		Initialize_text(m_pGO, "ui_socialFind_txt_rewardNumTitle", 70000640);
		Initialize_text(m_pGO, "ui_socialFind_txt_search", 70000639);
		Initialize_text(m_pGO, "ui_socialFind_txt_data1", 70000712);
		Initialize_text(m_pGO, "ui_socialFind_txt_data2", 70000769);
    }

    /// <summary>
    /// The key is ignored, so both overloads open the same way.
    /// </summary>
    public override void Open(int Key)
    {
        Open();
    }

    public override void Open()
    {
		ObjLoader.SetLayer_UI_PopUp(m_pGO);
        // Each open starts on the Invite tab, whichever tab was showing before.
        ShowTab(AddFriendBase.Type.Invite);
        mSocial.NotShowPrevIcon();
		
		if (Global.m_Last_Connected_Account == eLCA.facebook || Global.m_Last_Connected_Account == eLCA.google)
		{
			ObjLoader.Show_UI(m_GO_Add_byAccount, true);
		}
		else
		{
			ObjLoader.Show_UI(m_GO_Add_byAccount, false);
		}
    }
    
    public override void Close()
    {
        base.Close();
		ObjLoader.SetLayer_Not_Render(m_pGO);
        // Clears any loading indicator that a tab left on while waiting for a reply.
        UiMain.Show_Loading(false);
    }

    /// <summary>
    /// Hides all four tabs before showing one, so only the chosen tab is visible. For AddSearchTab
    /// each Show call, hidden or shown, also resets it to search mode.
    /// </summary>
    public void ShowTab( AddFriendBase.Type eType )
    {
        mCurTab = eType;
        for (int i=0; i<4; ++i)
        {
            mTabs[i].Show(false);
        }
        mTabs[(int)eType].Show(true);
        mTabs[(int)eType].Refresh(false);
    }
	
	/// <summary>
	/// With a navigation entry, it is released; UserInfo and AddFriend entries then reopen that tab
	/// with the stored key, while Base and EnemyInfo only release it. Without an entry, the back
	/// icon shows only if the navigation list still holds entries.
	/// </summary>
	public override void		TopLeftButtonEvent()
	{
		TapNavigate navi = TapNavigateMgr.Get();
		C_ui_social	window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		if (navi != null)
		{
			switch (navi.m_Type)
			{
			case eTaps.Base:
				TapNavigateMgr.Release();
				break;
				
			case eTaps.UserInfo:
				TapNavigateMgr.Release();
                window.OpenTap(eTaps.UserInfo, navi.m_Key);
				break;
			case eTaps.EnemyInfo:
				TapNavigateMgr.Release();
				break;
			case eTaps.AddFriend:
				TapNavigateMgr.Release();
                window.OpenTap(eTaps.AddFriend, navi.m_Key);
				break;
			}	
		}
		else if (TapNavigateMgr.m_TapNavigate_List.Count == 0 )
			mSocial.NotShowPrevIcon();
		else
			mSocial.ShowPrevIcon();
	}
    
    public void ui_socialFind_bt_topBt0()
    {
		if (Util.IsLoging)		Util.Log("ui_socialFind_bt_topBt0()");
        ShowTab(AddFriendBase.Type.Invite);
    }
    
    public void ui_socialFind_bt_topBt1()
    {
		if (Util.IsLoging)		Util.Log("ui_socialFind_bt_topBt1()");
        ShowTab(AddFriendBase.Type.Random);
    }
    
    /// <summary>
    /// The order matters: the Show(true) inside ShowTab resets the search tab to search mode, and
    /// only then does Show_Load_KAKAO_Friends_Desc switch it to the invite list.
    /// </summary>
    public void ui_socialFind_bt_topBt2()
    {
		if (Util.IsLoging)		Util.Log("ui_socialFind_bt_topBt2()");
        ShowTab(AddFriendBase.Type.Search);
        AddSearchTab tab = mTabs[(int)AddFriendBase.Type.Search] as AddSearchTab;
		if (tab != null)
			tab.Show_Load_KAKAO_Friends_Desc();
    }
    
    /// <summary>
    /// Shows the same tab as topBt2 but leaves it in search mode.
    /// </summary>
    public void ui_socialFind_bt_topBt3()
    {
		if (Util.IsLoging)		Util.Log("ui_socialFind_bt_topBt3()");
        ShowTab(AddFriendBase.Type.Search);
    }

	/// <summary>
	/// Sends a game request with string 70000797 through the last connected account; for any other
	/// account nothing is sent.
	/// </summary>
	public void ui_socialFind_bt_topBt4()
	{
		Util.Log("ui_socialFind_bt_topBt4()");
		
		string Str_Msg = csvLoader.m_string_common.GetName(70000797);
		if (Global.m_Last_Connected_Account == eLCA.facebook)
			PhonePlugin.FB_RequestGame( Str_Msg );
		else if (Global.m_Last_Connected_Account == eLCA.google)
			PhonePlugin.GP_RequestGame( Str_Msg );
	}

    /// <summary>
    /// Starts as Invite and follows each ShowTab call.
    /// </summary>
    public AddFriendBase GetCurTab()
    {
        return mTabs[(int)mCurTab];
    }
    
    /// <summary>
    /// These getters use as, so a slot holding another tab type yields null.
    /// </summary>
    public AddInviteTab GetInviteTab()
    {
        return mTabs[(int)AddFriendBase.Type.Invite] as AddInviteTab;
    }

    public AddSearchTab GetSearchTab()
    {
        return mTabs[(int)AddFriendBase.Type.Search] as AddSearchTab;
    }

    public AddRandomTab GetRandomTab()
    {
        return mTabs[(int)AddFriendBase.Type.Random] as AddRandomTab;
    }
}
