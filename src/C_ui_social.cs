/*
 * Hosts the social window's tabs and routes every button message to the right tab. Initialize
 * creates one Tap_ for each tab type that has a class, gives each a back reference, and closes it.
 * OpenTap closes every tab and opens the requested one with a key. It pushes the previous tab and
 * key onto TapNavigateMgr unless m_IsNoHistory is set, checks the matching bottom checkbox, and
 * shows the back icon only while that history is non-empty. Show and Hide both clear the history
 * and the current tab. The back icon and the bottom buttons set m_IsNoHistory around their OpenTap
 * calls.
 */
using UnityEngine;

/// <summary>
/// The social window (prefab 4_social/ui_social): bottom buttons for the tabs, a top-left back
/// icon, and the tabs themselves (Tap_ classes; a tab that has no class cannot open). Every button of
/// the window and of its tabs sends its message here, and this forwards it to the tab.
/// </summary>
public class C_ui_social : UiBase
{
	/// <summary>
	/// Sized for every tab type; a slot whose type has no class stays null, so GetTap returns null
	/// and OpenTap logs an error.
	/// </summary>
	private Tap_[]			m_Taps = new Tap_[(int)eTaps._Max];
	/// <summary>
	/// Invalid means no tab is open; OpenTap then pushes nothing into the history.
	/// </summary>
	private eTaps			m_CurType = eTaps.Invalid;
	/// <summary>
	/// The key the current tab was opened with, such as a user's UKey; it is pushed with the type
	/// so going back reopens the same content.
	/// </summary>
	private int				m_CurKey;
	/// <summary>
	/// Set while a tab opens through the back icon or a bottom button, which add no history.
	/// </summary>
	private bool			m_IsNoHistory;

	/// <summary>
	/// The back icon and the publisher icon share one spot; the show methods below always hide one
	/// when showing the other.
	/// </summary>
	private GameObject		m_GO_Prev;
	private GameObject		m_GO_DrateRel;
	/// <summary>
	/// OpenTap checks checkbox i only when the opened tab's eTaps value equals i, so a tab whose
	/// value is at least UnderButton_Max leaves every bottom checkbox unchecked.
	/// </summary>
	private UICheckbox[]	m_CB_Under = new UICheckbox[(int)eTaps.UnderButton_Max];

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_GO_Prev		= Util.FindChild(m_pGO, "ui_social_bt_prev");
		m_GO_DrateRel	= Util.FindChild(m_pGO, "ui_social_img_drateRel");
		for (int i = 0; i < (int)eTaps.UnderButton_Max; ++i)
		{
			m_CB_Under[i] = Util.FindChild(m_pGO, "ui_social_bt_under" + i).GetComponent<UICheckbox>();
		}

		m_Taps[(int)eTaps.Board]		= new Tap_Board();
		m_Taps[(int)eTaps.UserInfo]		= new Tap_UserInfo();
		m_Taps[(int)eTaps.AddFriend]	= new Tap_AddFriend();
		m_Taps[(int)eTaps.Option]		= new Tap_Option();
		m_Taps[(int)eTaps.Gift]			= new Tap_Gift();
		m_Taps[(int)eTaps.Gift_Send]	= new Tap_Gift_Send();
		m_Taps[(int)eTaps.Message]		= new Tap_Message();

		for (int i = 0; i < m_Taps.Length; ++i)
		{
			if (m_Taps[i] == null)
				continue;

			// Each tab learns its own type and its owner before Initialize, then is closed so the
			// window starts with nothing open.
			m_Taps[i].m_Type	= (eTaps)i;
			m_Taps[i].mSocial	= this;
			m_Taps[i].mParent	= m_pGO;
			m_Taps[i].Initialize();
			m_Taps[i].Close();
		}
	}

	/// <summary>
	/// The window is a popup; showing it starts a new history with every tab closed, until OpenTap.
	/// </summary>
	public override void Just_Show(bool _IsShow)
	{
		// Sets the layers itself instead of calling the base, placing the window on the popup
		// layer.
		IsShowing = _IsShow;

		if (_IsShow)
		{
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
			Close_AllTaps();
			NotShowPrevIcon();
			// Hidden on every show; only ShowDrateRelIcon brings it back.
			ObjLoader.SetLayer_Not_Render(m_GO_DrateRel);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_pGO);
		}
	}

	public override void Show()
	{
		// Clearing before base.Show means the first OpenTap after showing pushes no history entry.
		TapNavigateMgr.Clear();
		m_CurType = eTaps.Invalid;
		base.Show();
	}

	public override void Hide()
	{
		Close_AllTaps();
		TapNavigateMgr.Clear();
		m_CurType = eTaps.Invalid;
		base.Hide();
	}

	void Close_AllTaps()
	{
		for (int i = 0; i < m_Taps.Length; ++i)
		{
			if (m_Taps[i] != null)
				m_Taps[i].Close();
		}
	}

	public Tap_ GetTap(eTaps _Type)
	{
		// Out-of-range values give null instead of indexing past the array.
		if (_Type < 0 || _Type >= eTaps._Max)
			return null;

		return m_Taps[(int)_Type];
	}

	/// <summary>
	/// Opens the tab with the key; the tab that was open goes into the history unless the back icon
	/// or a bottom button asked.
	/// </summary>
	public void OpenTap(eTaps _Type, int _Key)
	{
		Util.Log("C_ui_social.OpenTap : " + _Type + " / " + _Key);

		Tap_ tap = GetTap(_Type);
		if (tap == null)
		{
			Util.LogError("C_ui_social.OpenTap : no tab for " + _Type);
			return;
		}

		// Example: on UserInfo with key 5, opening UserInfo with key 7 pushes (UserInfo, 5), while
		// reopening UserInfo with key 5 pushes nothing, so refreshing a tab does not grow the
		// history.
		if (!m_IsNoHistory && m_CurType != eTaps.Invalid && (m_CurType != _Type || m_CurKey != _Key))
			TapNavigateMgr.Push(m_CurType, m_CurKey);

		// Only one tab is visible at a time.
		Close_AllTaps();
		m_CurType	= _Type;
		m_CurKey	= _Key;

		for (int i = 0; i < m_CB_Under.Length; ++i)
		{
			m_CB_Under[i].isChecked = (i == (int)_Type);
		}

		// These icon defaults run before tap.Open, so a tab's own call to ShowDrateRelIcon or
		// NotShowPrevIcon inside Open overrides them.
		ObjLoader.SetLayer_Not_Render(m_GO_DrateRel);
		if (TapNavigateMgr.m_TapNavigate_List.Count > 0)
			ShowPrevIcon();
		else
			NotShowPrevIcon();

		tap.Open(_Key);
	}

	public void NotShowPrevIcon()
	{
		ObjLoader.SetLayer_Not_Render(m_GO_Prev);
	}

	public void ShowPrevIcon()
	{
		// Hides the publisher icon so the two never show together.
		ObjLoader.SetLayer_Not_Render(m_GO_DrateRel);
		ObjLoader.SetLayer_UI_PopUp(m_GO_Prev);
	}

	/// <summary>
	/// The publisher's icon takes the back icon's place.
	/// </summary>
	public void ShowDrateRelIcon()
	{
		ObjLoader.SetLayer_Not_Render(m_GO_Prev);
		ObjLoader.SetLayer_UI_PopUp(m_GO_DrateRel);
	}

	/// <summary>
	/// A come-back friend for the friend list of the add-friend tab.
	/// </summary>
	public void Add_Kakao_Friend(int _UKey, string _NickName, bool _IsInviteUser, string _Picture)
	{
		// Goes through the add-friend tab to its search sub-tab, which holds the friend list.
		Get_AddFriend().GetSearchTab().Setting_Info(_UKey, _NickName, _IsInviteUser, _Picture);
	}

	/// <summary>
	/// Each cast returns null if the slot holds another type; Initialize fills all six of these
	/// slots with the matching class.
	/// </summary>
	Tap_Board		Get_Board()		{ return m_Taps[(int)eTaps.Board] as Tap_Board; }
	Tap_AddFriend	Get_AddFriend()	{ return m_Taps[(int)eTaps.AddFriend] as Tap_AddFriend; }
	Tap_UserInfo	Get_UserInfo()	{ return m_Taps[(int)eTaps.UserInfo] as Tap_UserInfo; }
	Tap_Option		Get_Option()	{ return m_Taps[(int)eTaps.Option] as Tap_Option; }
	Tap_Gift		Get_Gift()		{ return m_Taps[(int)eTaps.Gift] as Tap_Gift; }
	Tap_Message		Get_Message()	{ return m_Taps[(int)eTaps.Message] as Tap_Message; }

	//==========================================================================
	// Window buttons
	//==========================================================================
	void ui_social_bt_close()
	{
		Hide();
	}

	void ui_social_bt_prev()
	{
		Tap_ tap = GetTap(m_CurType);
		if (tap == null)
			return;

		// The flag is true only during the call, so any OpenTap the tab makes to go back adds no
		// history entry.
		m_IsNoHistory = true;
		tap.TopLeftButtonEvent();
		m_IsNoHistory = false;
	}

	/// <summary>
	/// A bottom button opens its tab for the player, with a new history.
	/// </summary>
	void Open_UnderTap(eTaps _Type)
	{
		// The history is cleared first, so the back icon is hidden after OpenTap, because the list
		// is still empty.
		TapNavigateMgr.Clear();
		m_IsNoHistory = true;
		// Bottom buttons always open the tab for the player's own UKey.
		OpenTap(_Type, Global.m_MyUserIndex.m_UKey);
		m_IsNoHistory = false;
	}

	void ui_social_bt_under0()	{ Open_UnderTap(eTaps.Board);		}
	void ui_social_bt_under1()	{ Open_UnderTap(eTaps.UserInfo);	}
	void ui_social_bt_under2()	{ Open_UnderTap(eTaps.AddFriend);	}
	void ui_social_bt_under3()	{ Open_UnderTap(eTaps.Option);		}

	//==========================================================================
	// Board tab
	//==========================================================================
	void ui_socialBoard_bt_board()		{ Get_Board().ui_socialBoard_bt_board();		}
	void ui_socialBoard_bt_board_en()	{ Get_Board().ui_socialBoard_bt_board_en();		}
	void ui_socialBoard_bt_board_ja()	{ Get_Board().ui_socialBoard_bt_board_ja();		}
	void ui_socialBoard_bt_board_ko()	{ Get_Board().ui_socialBoard_bt_board_ko();		}
	void ui_socialBoard_bt_board_hans()	{ Get_Board().ui_socialBoard_bt_board_hans();	}
	void ui_socialBoard_bt_board_hant()	{ Get_Board().ui_socialBoard_bt_board_hant();	}
	void ui_socialBoard_bt_write()		{ Get_Board().ui_socialBoard_bt_write();		}
	void ui_socialBoard_bt_up()			{ Get_Board().ui_socialBoard_bt_up();			}
	void ui_socialBoard_bt_down()		{ Get_Board().ui_socialBoard_bt_down();			}
	void ui_socialBoard_bt_img0()		{ Get_Board().ui_socialBoard_bt_img(0);			}
	void ui_socialBoard_bt_img1()		{ Get_Board().ui_socialBoard_bt_img(1);			}
	void ui_socialBoard_bt_img2()		{ Get_Board().ui_socialBoard_bt_img(2);			}
	void ui_socialBoard_bt_img3()		{ Get_Board().ui_socialBoard_bt_img(3);			}
	void ui_socialBoard_bt_img4()		{ Get_Board().ui_socialBoard_bt_img(4);			}

	//==========================================================================
	// Add-friend tab
	//==========================================================================
	void ui_socialFind_bt_topBt0()		{ Get_AddFriend().ui_socialFind_bt_topBt0();	}
	void ui_socialFind_bt_topBt1()		{ Get_AddFriend().ui_socialFind_bt_topBt1();	}
	public void ui_socialFind_bt_topBt2()	{ Get_AddFriend().ui_socialFind_bt_topBt2();	}
	void ui_socialFind_bt_topBt3()		{ Get_AddFriend().ui_socialFind_bt_topBt3();	}
	void ui_socialFind_bt_topBt4()		{ Get_AddFriend().ui_socialFind_bt_topBt4();	}

	void ui_socialFind_bt_search()
	{
		Get_AddFriend().GetSearchTab().ui_socialFind_bt_search();
	}

	void ui_socialFind_bt_up()
	{
		// The search sub-tab pages its own results; the other sub-tabs use the base paging.
		AddFriendBase tab = Get_AddFriend().GetCurTab();
		AddSearchTab search = tab as AddSearchTab;
		if (search != null)
			search.ui_socialFind_bt_up();
		else
			tab.Prev_Page();
	}

	void ui_socialFind_bt_down()
	{
		AddFriendBase tab = Get_AddFriend().GetCurTab();
		AddSearchTab search = tab as AddSearchTab;
		if (search != null)
			search.ui_socialFind_bt_down();
		else
			tab.Next_Page();
	}

	/// <summary>
	/// The button of a list row; the message carries the button.
	/// </summary>
	void ui_socialFind_scroll_bt_sub(GameObject _Button)
	{
		AddFriendBase tab = Get_AddFriend().GetCurTab();
		// A negative index means the button is not a row of the current sub-tab, and the click is
		// ignored.
		int nIndex = tab.Get_Index(_Button);
		if (nIndex >= 0)
			tab.OnSubButtonDown(nIndex);
	}

	//==========================================================================
	// User info tab
	//==========================================================================
	void ui_socialInfo_bt_photo()		{ Get_UserInfo().ui_socialInfo_bt_photo();		}
	void ui_socialInfo_bt_intro()		{ Get_UserInfo().ui_socialInfo_bt_intro();		}
	void ui_socialInfo_bt_gift()		{ Get_UserInfo().ui_socialInfo_bt_gift();		}
	void ui_socialInfo_bt_message()		{ Get_UserInfo().ui_socialInfo_bt_message();	}
	void ui_socialInfo_bt_add()			{ Get_UserInfo().ui_socialInfo_bt_add();		}
	void ui_socialInfo_bt_remove()		{ Get_UserInfo().ui_socialInfo_bt_remove();		}
	void ui_socialInfo_bt_visit()		{ Get_UserInfo().ui_socialInfo_bt_visit();		}
	void ui_socialInfo_bt_accept()		{ Get_UserInfo().ui_socialInfo_bt_accept();		}
	void ui_socialInfo_bt_reject()		{ Get_UserInfo().ui_socialInfo_bt_reject();		}

	//==========================================================================
	// Option tab
	//==========================================================================
	void ui_socialOption_bt_bgm()		{ Get_Option().ui_socialOption_bt_bgm();		}
	void ui_socialOption_bt_effect()	{ Get_Option().ui_socialOption_bt_effect();		}
	void ui_socialOption_bt_push()		{ Get_Option().ui_socialOption_bt_push();		}
	/// <summary>
	/// Each option button passes its number, 0 to 7, to the one handler.
	/// </summary>
	void ui_socialOption_bt_opt0()		{ Get_Option().ui_socialOption_bt_opt(0);		}
	void ui_socialOption_bt_opt1()		{ Get_Option().ui_socialOption_bt_opt(1);		}
	void ui_socialOption_bt_opt2()		{ Get_Option().ui_socialOption_bt_opt(2);		}
	void ui_socialOption_bt_opt3()		{ Get_Option().ui_socialOption_bt_opt(3);		}
	void ui_socialOption_bt_opt4()		{ Get_Option().ui_socialOption_bt_opt(4);		}
	void ui_socialOption_bt_opt5()		{ Get_Option().ui_socialOption_bt_opt(5);		}
	void ui_socialOption_bt_opt6()		{ Get_Option().ui_socialOption_bt_opt(6);		}
	void ui_socialOption_bt_opt7()		{ Get_Option().ui_socialOption_bt_opt(7);		}

	//==========================================================================
	// Gift box tab
	//==========================================================================
	void ui_socialGift_bt_up()			{ Get_Gift().ui_socialGift_bt_up();				}
	void ui_socialGift_bt_down()		{ Get_Gift().ui_socialGift_bt_down();			}
	/// <summary>
	/// Each get button passes its number, 0 to 4, to the one handler.
	/// </summary>
	void ui_socialGift_bt_get0()		{ Get_Gift().ui_socialGift_bt_get(0);			}
	void ui_socialGift_bt_get1()		{ Get_Gift().ui_socialGift_bt_get(1);			}
	void ui_socialGift_bt_get2()		{ Get_Gift().ui_socialGift_bt_get(2);			}
	void ui_socialGift_bt_get3()		{ Get_Gift().ui_socialGift_bt_get(3);			}
	void ui_socialGift_bt_get4()		{ Get_Gift().ui_socialGift_bt_get(4);			}

	//==========================================================================
	// Message tab
	//==========================================================================
	void ui_socialMsg_bt_up()			{ Get_Message().ui_socialMsg_bt_up();			}
	void ui_socialMsg_bt_down()			{ Get_Message().ui_socialMsg_bt_down();			}
	/// <summary>
	/// Each read button passes its number, 0 to 4, to the one handler, like the gift buttons above.
	/// </summary>
	void ui_socialMsg_bt_read0()		{ Get_Message().ui_socialMsg_bt_read(0);		}
	void ui_socialMsg_bt_read1()		{ Get_Message().ui_socialMsg_bt_read(1);		}
	void ui_socialMsg_bt_read2()		{ Get_Message().ui_socialMsg_bt_read(2);		}
	void ui_socialMsg_bt_read3()		{ Get_Message().ui_socialMsg_bt_read(3);		}
	void ui_socialMsg_bt_read4()		{ Get_Message().ui_socialMsg_bt_read(4);		}
}
