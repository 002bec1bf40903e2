/*
 * Runs a friend-list tab in two modes picked by m_Type: a server search by ID, and a paged list of
 * the entries in Global.m_KakaoRestUser that can be sent invites. In search mode the typed text is
 * checked, then sent with a page number, and each reply packet adds one row until a reply with
 * user key 0 ends the results. In the other mode, entered through Show_Load_KAKAO_Friends_Desc,
 * OnMainMenu lists the first page or starts loading, and the up and down buttons page through
 * Global.m_SleepPage eight entries at a time. Confirming a row's popup marks it invited and sends
 * PK_CM_SEND_SLEEP_USER_INVITE.
 */
using UnityEngine;

public class AddSearchTab : AddFriendBase
{
	/// <summary>
	/// Search queries the server by ID, while Load_Kakao_Friend pages through
	/// Global.m_KakaoRestUser; m_Type decides which of the two the up and down buttons, the
	/// sub-button and the button images follow.
	/// </summary>
	private enum eType
	{
		Search,
		Load_Kakao_Friend,
		
		_Max
	};
	
    private GameObject		mGO_Button_Search;		// 검색, 인연 찾기 구분을 위해...
	private GameObject		mGO_Load_KAKAO_Friend_DP;// 카카오 친구목록을 불러오기 위해서...
    private UICheckbox		m_CB_ComeBackFriend;	// 하단에 컴백친구가 있기 때문에 왼쪽에 있는 체크박스도 처리해줘야한다.
		
    private UIInput         mSearchInput;
    /// <summary>
    /// Set when a reply arrives with user key 0; it blocks Move_NextPage until a new search or a
    /// move back clears it.
    /// </summary>
    private bool            mNoMoreSearchPage;
	
	/// <summary>
	/// Row index on the current page, saved by OnSubButtonDown because the popup's OnSend callback
	/// takes no arguments.
	/// </summary>
	private int				m_Selected_Index_by_ComeBack;

	private eType			m_Type;
	
    /// <summary>
    /// Stays false until the first accepted search, so the down button does nothing before one.
    /// </summary>
    private bool			mSearched;


    public AddSearchTab()
    {
    }

    protected override void _InitOwn()
    {
        // GameObject.Find only returns active objects, so these named widgets must be active when
        // _InitOwn runs.
        mSearchInput = GameObject.Find("ui_socialFind_bt_searchText").GetComponent<UIInput>();
		// Selecting the box clears it, which also removes any prompt or error text written into
		// it; submitting runs the same search as the button.
		mSearchInput.onSelection = OnSelectSearchInput;
		mSearchInput.eventReceiver = mSocial.gameObject;
		mSearchInput.onSubmit = ui_socialFind_bt_searchText;
		mSearchInput.text = csvLoader.m_string_common.GetName(70000138);
		
		mGO_Button_Search = GameObject.Find("ui_socialFind_bt_search");
		mGO_Load_KAKAO_Friend_DP = GameObject.Find("ui_socialFind_list2");
        m_CB_ComeBackFriend = GameObject.Find("ui_socialFind_bt_topBt2").GetComponent<UICheckbox>();
    }

	/// <summary>
	/// Submit handler: the passed string is ignored, and the search reads mSearchInput.text
	/// instead.
	/// </summary>
	public void ui_socialFind_bt_searchText( string str )
	{
		ui_socialFind_bt_search();
	}

    /// <summary>
    /// Runs on every Show call, hidden or shown, so each call clears the list, hides the
    /// description panel and puts the tab back into search mode.
    /// </summary>
    public override void Show(  bool bVisible )
    {
		base.Show(bVisible);
		ObjLoader.Show_UI(mGO_Load_KAKAO_Friend_DP, false);
		ClearList();
		m_Type = eType.Search;
    }


    /// <summary>
    /// Messages go into the input box itself instead of being sent: empty text gets string 70000138
    /// back, and a single character gets 70000145; for example "a" is rejected and "ab" is sent.
    /// </summary>
    public	void		ui_socialFind_bt_search()
    {
        if (mSearchInput.text == string.Empty)
        {
            mSearchInput.text = csvLoader.m_string_common.GetName(70000138);
            return;
        }
        if (mSearchInput.text.Length < 2)
        {
            mSearchInput.text = csvLoader.m_string_common.GetName(70000145);
            return;
        }

        // A new search starts again at page 1 with forward paging enabled again.
        mNoMoreSearchPage = false;
        mCurListPage = 1;
        mSearched = true;
        OnChangePage();
    }
    void        OnSelectSearchInput()
    {
        mSearchInput.text = string.Empty;
    }
	
	/// <summary>
	/// Search mode pages the server results, while load mode pages Global.m_KakaoRestUser eight
	/// entries at a time.
	/// </summary>
	public	void		ui_socialFind_bt_up()
	{
		if (m_Type == eType.Search)
		{
			Move_PrevPage();
		}
		else
		{
			OnPrevPage();
		}
    }

	public	void		ui_socialFind_bt_down()
	{
		if (m_Type == eType.Search)
		{
        	Move_NextPage();
		}
		else
		{
			OnNextPage();
		}
    }

    /// <summary>
    /// Clears the rows before sending so the reply packets fill the list from empty; the loading
    /// indicator stays until a reply carries byFinish_Flag 1. The (byte) cast keeps only the low
    /// eight bits, so page 256 would go out as 0.
    /// </summary>
    void OnChangePage()
    {
        ClearList();
        UiMain.Show_Loading(true);
        PK_CM_SEARCH_FRIEND_ID pk = new PK_CM_SEARCH_FRIEND_ID();
        pk.byPage = (byte)mCurListPage;
        pk.szID = mSearchInput.text;
        pk.Send();
        pk = null;
    }

    /// <summary>
    /// Stops at page 1. Moving back clears mNoMoreSearchPage because the page being left was
    /// reached, so the page after the earlier one exists.
    /// </summary>
    void			Move_PrevPage()
    {
        if (mCurListPage <= 1) return;
        mNoMoreSearchPage = false;
        mCurListPage--;
        OnChangePage();
    }
    void			Move_NextPage()
    {
        if (!mSearched) return;
        if (mNoMoreSearchPage) return;
        mCurListPage++;
        OnChangePage();
    }

    /// <summary>
    /// Each reply packet adds at most one user as one row. A user key of 0 ends the results:
    /// forward paging stops, and if page 1 got no rows the box shows string 70000136.
    /// </summary>
    public void		Recv_PK_MC_SEARCH_FRIEND_ID(PK_MC_SEARCH_FRIEND_ID pPacket)
    {
        if (pPacket.byFinish_Flag == 1)
            UiMain.Show_Loading(false);

        if (pPacket.iView_UserKey == 0)
        {
            mNoMoreSearchPage = true;

            if (mCurListPage == 1 && mCurListCount == 0)
            {
                    mSearchInput.text = csvLoader.m_string_common.GetName(70000136);
            }
            return;
        }

        AddScroll(pPacket.iView_UserKey, pPacket.szID, 3);
    }

    /// <summary>
    /// Must run after Show(true), which resets m_Type to Search. It hides the search button and
    /// input, shows the description panel, checks the tab's checkbox and lists the first page.
    /// </summary>
    public void Show_Load_KAKAO_Friends_Desc()
    {
		ObjLoader.Show_UI(mGO_Button_Search, false);
		ObjLoader.Show_UI(mSearchInput.gameObject, false);
		ObjLoader.Show_UI(mGO_Load_KAKAO_Friend_DP, true);
		
		m_CB_ComeBackFriend.isChecked = true;
		
		m_Type = eType.Load_Kakao_Friend;
		OnMainMenu();
    }

	/// <summary>
	/// Rows are added only in load mode; calls made while in search mode are dropped.
	/// </summary>
	public void Setting_Info(	int	_UKey, string _ID, bool _IsAlreadyInvite, string _Pic="" )
	{
		if (m_Type == eType.Load_Kakao_Friend)
		{
			AddScroll(_UKey, _ID, 3, _IsAlreadyInvite, _Pic);
		}
	}

    /// <summary>
    /// In load mode the row at mCurListCount gets the invite sprite. An invited user gets string
    /// 70000567 and a disabled button, and any other user gets 70000566 and an enabled one, the
    /// same state that OnSend sets after an invite.
    /// </summary>
    protected override void Set_Button_Image()
    {
        if (m_Type == eType.Search)
        {
	        base.Set_Button_Image();
        }
        else
        {
            ListInfo li = mList[mCurListCount];
            li.mSubButtonSpr.Set("ui_socialFind_bt_kakao");
            if (li.m_IsAlreadyInvite == true)
            {
                li.mSubButtonText.text = csvLoader.m_string_common.GetName(70000567);
                li.mSubButton.isEnabled = false;
            }
            else
            {
                li.mSubButtonText.text = csvLoader.m_string_common.GetName(70000566);
                li.mSubButton.isEnabled = true;
            }
        }
    }

	/// <summary>
	/// In load mode the press only remembers the index and opens the popup with the row's name; the
	/// invite is sent by OnSend if the popup calls it.
	/// </summary>
	public override void		OnSubButtonDown( int _Index )
	{
		if (m_Type == eType.Search)
		{
        	base.OnSubButtonDown(_Index);
		}
		else
		{
			m_Selected_Index_by_ComeBack = _Index;

			ListInfo li = mList[_Index];
			UiMain.Show_PopUp_ComeBack( li.mName, OnSend );
		}
	}
	
	/// <summary>
	/// Does nothing in the editor or on page 0. Otherwise the page drops by one and its entries, up
	/// to eight, are listed; for example, going back to page 1 lists indices 8 to 15.
	/// </summary>
	void		OnPrevPage()
	{
		Util.Log("OnPrevPage");

		if (Application.isEditor == true)
			return;
		
		if (Global.m_SleepPage == 0)
			return;

		ClearList();
		Global.m_SleepPage--;
		for (int i=(Global.m_SleepPage*8); i<(Global.m_SleepPage*8)+8; i++)
		{
			if (i >= Global.m_KakaoRestUser.Count)
				break;

			C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
			if (window != null)
				window.Add_Kakao_Friend(Global.m_KakaoRestUser[i].m_Key, Global.m_KakaoRestUser[i].m_Nickname, Global.m_KakaoRestUser[i].m_IsInviteUser, Global.m_KakaoRestUser[i].m_Picture);
		}
	}
	
	/// <summary>
	/// Moves forward only if the next page has an entry. The list is cleared only when that page's
	/// first index exists; if it does not, the page number is put back and the current rows stay.
	/// With 10 entries, page 0 to 1 lists indices 8 and 9, and a further press tries index 16,
	/// restores page 1 and changes nothing.
	/// </summary>
	void		OnNextPage()
	{
		Util.Log("OnNextPage");

		if (Application.isEditor == true)
			return;
		
		Global.m_SleepPage++;
		for (int i=(Global.m_SleepPage*8); i<(Global.m_SleepPage*8)+8; i++)
		{
			if (i < Global.m_KakaoRestUser.Count)
			{
				if (i == Global.m_SleepPage*8)
					ClearList();

				C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
				if (window != null)
					window.Add_Kakao_Friend(Global.m_KakaoRestUser[i].m_Key, Global.m_KakaoRestUser[i].m_Nickname, Global.m_KakaoRestUser[i].m_IsInviteUser, Global.m_KakaoRestUser[i].m_Picture);
			}
			else
			{
				if (i == Global.m_SleepPage*8)
					Global.m_SleepPage--;
				break;
			}
		}
	}
	
	/// <summary>
	/// Clears the list, and in the editor stops there. Elsewhere it resets to page 0 and, once the
	/// list is loaded, shows up to the first eight entries; otherwise it starts the repeating check
	/// or the load.
	/// </summary>
	void		OnMainMenu()
	{
		if (Util.IsLoging)			Util.Log("OnMainMenu");
		ClearList();
		
		if (Application.isEditor == true)
			return;
				
		Global.m_SleepPage = 0;
		if (Global.m_SleepIsLoad == true)
		{
			for (int i=(Global.m_SleepPage*8); i<(Global.m_SleepPage*8)+8; i++)
			{
				if (i < Global.m_KakaoRestUser.Count)
				{
					C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
					if (window != null)
						window.Add_Kakao_Friend(Global.m_KakaoRestUser[i].m_Key, Global.m_KakaoRestUser[i].m_Nickname, Global.m_KakaoRestUser[i].m_IsInviteUser, Global.m_KakaoRestUser[i].m_Picture);
				}
			}
		}
		else if (Global.m_KakaoRestUser_Basic.Count > 0)
		{
			// Still loading: GameMain's check lists the first page once they have answered.
			mSocial.m_GameMain.CancelInvoke("Checking");
			// CancelInvoke runs first so that a repeated visit does not stack a second repeating
			// call every 0.5 seconds.
			mSocial.m_GameMain.InvokeRepeating("Checking", 0f, 0.5f);
		}
		else
		{
			// The first show loads them from the phone's friends; GameMain lists the first page once
			// they have answered (an empty list is loaded at once).
			foreach (FB_User f in Global.m_FB_Friends)
				Global.m_KakaoRestUser_Basic.Add(System.Int64.Parse(f.mId));
			Global.m_SleepIsLoad = Global.m_KakaoRestUser_Basic.Count == 0;
			mSocial.m_GameMain.Send_PK_CM_LOAD_CHECK_SLEEP_USER();
		}
	}

	/// <summary>
	/// The page-relative index maps to the global entry at m_SleepPage*8 + index; for example, page
	/// 2, row 3 is entry 19. The row is marked invited before the editor check, so the editor shows
	/// the change without sending anything.
	/// </summary>
	void		OnSend()
	{
		int	_Index = m_Selected_Index_by_ComeBack;

		Util.Log("OnSend Index = " + _Index);

		ListInfo li = mList[_Index];

		li.m_IsAlreadyInvite	= true;
		li.mSubButtonText.text	= csvLoader.m_string_common.GetName(70000567);
		li.mSubButton.isEnabled = false;

		if (Application.isEditor == true)
			return;

		// Checks the global index before reading the entry; past the end, only the row's display
		// changes.
		if (Global.m_SleepPage * 8 + _Index >= Global.m_KakaoRestUser.Count)
			return;

		CKakaoRestUser user = Global.m_KakaoRestUser[Global.m_SleepPage * 8 + _Index];
		// Marking the stored entry keeps the invited state when this page is listed again.
		user.m_IsInviteUser = true;
		PK_CM_SEND_SLEEP_USER_INVITE p = new PK_CM_SEND_SLEEP_USER_INVITE();
		p.i64MyKakaoKey = Global.m_MyAuthInfo.FB_UKey;
		p.i64FriendKakaoKey = user.m_KakaoKey;
		p.Send();
	}
}
