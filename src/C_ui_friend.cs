using UnityEngine;

/// <summary>
/// Friend list of the main screen (prefab ui_friend): five friends a page from Global.m_FriendList_Ex
/// (page Global.m_FriendList_Page_Current of Global.m_FriendList_Page_Max); a friend's button visits
/// that friend's house, the home button goes back to the player's own. The list folds down
/// (List_Down) when the player works on a building and opens again with its open button.
/// </summary>
public class C_ui_friend : UiBase
{
	private const int	FriendsPerPage = 5;

	private GameObject		m_GO_List;
	private GameObject		m_GO_Home;
	private UILabel			m_LB_Count;
	private FriendNode[]	m_Nodes = new FriendNode[FriendsPerPage];
	private bool			m_IsListUp = true;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_GO_List	= Util.FindChild(m_pGO, "ui_friend_list");
		m_GO_Home	= Util.FindChild(m_pGO, "ui_friend_bt_home");
		m_LB_Count	= Util.FindChild(m_pGO, "ui_friend_txt_count").GetComponent<UILabel>();

		for (int i = 0; i < FriendsPerPage; ++i)
		{
			FriendNode node = new FriendNode();
			node.mObj	= Util.FindChild(m_pGO, "ui_friend_bt_friend" + i);
			node.mPic	= Util.FindChild(node.mObj, "ui_friend_img_photo" + i).GetComponent<WebImageLoader>();
			node.mName	= Util.FindChild(node.mObj, "ui_friend_txt_id" + i).GetComponent<UILabel>();
			node.mNew	= Util.FindChild(node.mObj, "ui_friend_img_new" + i);
			m_Nodes[i]	= node;
		}
	}

	public override void Show()
	{
		base.Show();
		Refresh();
	}

	/// <summary>
	/// Redraws the current page (kept within the pages there are) and the fold state.
	/// </summary>
	public override void Refresh()
	{
		if (!IsShowing)
			return;

		Global.Refresh_FriendCount();
		if (Global.m_FriendList_Page_Current > Global.m_FriendList_Page_Max)
			Global.m_FriendList_Page_Current = Global.m_FriendList_Page_Max;

		m_LB_Count.text = Global.Get_FriendCount().ToString();
		ObjLoader.Show_UI(m_GO_Home, !Global.Get_IsMyHouse());

		if (!m_IsListUp)
		{
			ObjLoader.SetLayer_Not_Render(m_GO_List);
			return;
		}
		ObjLoader.Show_UI(m_GO_List, true);

		int nStart = Global.m_FriendList_Page_Current * FriendsPerPage;
		for (int i = 0; i < FriendsPerPage; ++i)
		{
			FriendNode node = m_Nodes[i];
			CFriendList_Ex p = Global.GetFriend_byIndex(nStart + i);
			if (p == null)
			{
				node.mKey = 0;
				ObjLoader.SetLayer_Not_Render(node.mObj);
				continue;
			}

			node.mKey		= (int)p.m_UKey;
			node.mName.text	= p.m_Name;
			node.mPic.SetImagePath(node.mKey);
			ObjLoader.Show_UI(node.mObj, true);
			ObjLoader.Show_UI(node.mNew, p.m_byNewFlag == 1);
		}
	}

	public void List_Down()
	{
		m_IsListUp = false;
		ObjLoader.SetLayer_Not_Render(m_GO_List);
	}

	public void List_Up()
	{
		m_IsListUp = true;
		Refresh();
	}

	void Visit(int _UKey)
	{
		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		if (ui == null)
		{
			Util.LogError("C_ui_friend.Visit : no UnderBt");
			return;
		}
		ui.VisitToFriend_byUKey(_UKey);
	}

	void Click_Friend(int _Index)
	{
		int nKey = m_Nodes[_Index].mKey;
		if (nKey == 0)
			return;
		// Already in this friend's house.
		if (!Global.Get_IsMyHouse() && nKey == Global.m_VisitUser.UKey)
			return;

		Visit(nKey);
	}

	void ui_friend_bt_friend0()	{ Click_Friend(0); }
	void ui_friend_bt_friend1()	{ Click_Friend(1); }
	void ui_friend_bt_friend2()	{ Click_Friend(2); }
	void ui_friend_bt_friend3()	{ Click_Friend(3); }
	void ui_friend_bt_friend4()	{ Click_Friend(4); }

	void ui_friend_bt_up()
	{
		if (Global.m_FriendList_Page_Current <= 0)
			return;

		Global.m_FriendList_Page_Current--;
		Refresh();
	}

	void ui_friend_bt_down()
	{
		if (Global.m_FriendList_Page_Current >= Global.m_FriendList_Page_Max)
			return;

		Global.m_FriendList_Page_Current++;
		Refresh();
	}

	void ui_friend_bt_home()
	{
		Visit(Global.m_MyUserIndex.m_UKey);
	}

	void ui_friend_bt_open()
	{
		if (m_IsListUp)
			List_Down();
		else
			List_Up();
	}

	/// <summary>
	/// Finding friends needs a linked account; a guest is asked to sign in first.
	/// </summary>
	void ui_friend_bt_add()
	{
		if (Global.m_Last_Connected_Account == eLCA.none || Global.m_Last_Connected_Account == eLCA.guest)
			UiMain.OpenKakaoLogin(C_ui_kakaoLogin.OpenType.Friend_OpenType);
		else
			UiMain.OpenSocial(eTaps.AddFriend, Global.m_MyUserIndex.m_UKey);
	}

	private class FriendNode
	{
		public GameObject		mObj;
		public int				mKey;
		public WebImageLoader	mPic;
		public UILabel			mName;
		public GameObject		mNew;
	}
}
