using UnityEngine;

/// <summary>
/// Guestbook of the house being shown (prefab ui_guestBook), five entries a page; its second tab is
/// the favour board (RoseFriendGuestBookMgr), read only. GuestBookMgr / RoseFriendGuestBookMgr ask
/// for pages; the answer empties the rows (Clear) and fills them (Setting). An entry can be deleted
/// by the house owner or by its writer (guestbook tab only).
/// </summary>
public class C_ui_guestBook : UiBase
{
	private const int	MessageLength = 40;

	private BookNode[]	m_Nodes = new BookNode[GuestBookMgr.m_GuestBookKeySize];
	private UICheckbox	m_CB_GuestBook;
	private UICheckbox	m_CB_RoseFriend;
	private GameObject	m_GO_Write;
	private bool		m_IsRoseFriend;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		for (int i = 0; i < m_Nodes.Length; ++i)
		{
			BookNode node	= new BookNode();
			node.mObj		= Util.FindChild(m_pGO, "ui_guestBook_list" + i);
			node.mPic		= Util.FindChild(node.mObj, "ui_guestBook_img_photo" + i).GetComponent<WebImageLoader>();
			node.mName		= Util.FindChild(node.mObj, "ui_guestBook_txt_id" + i).GetComponent<UILabel>();
			node.mLevel		= Util.FindChild(node.mObj, "ui_guestBook_txt_lvNum" + i).GetComponent<UILabel>();
			node.mText		= Util.FindChild(node.mObj, "ui_guestBook_txt_talk" + i).GetComponent<UILabel>();
			node.mTime		= Util.FindChild(node.mObj, "ui_guestBook_txt_time" + i).GetComponent<UILabel>();
			node.mDel		= Util.FindChild(node.mObj, "ui_guestBook_bt_del" + i);
			m_Nodes[i]		= node;
		}

		m_CB_GuestBook	= Util.FindChild(m_pGO, "ui_guestBook_bt_tab0").GetComponent<UICheckbox>();
		m_CB_RoseFriend	= Util.FindChild(m_pGO, "ui_guestBook_bt_tab1").GetComponent<UICheckbox>();
		m_GO_Write		= Util.FindChild(m_pGO, "ui_guestBook_bt_write");

		Initialize_text(m_pGO, "ui_guestBook_txt_write", 70000690);
	}

	public override void Show()
	{
		base.Show();
		Load(false);
	}

	void Load(bool _IsRoseFriend)
	{
		m_IsRoseFriend				= _IsRoseFriend;
		m_CB_GuestBook.isChecked	= !_IsRoseFriend;
		m_CB_RoseFriend.isChecked	= _IsRoseFriend;
		ObjLoader.Show_UI(m_GO_Write, !_IsRoseFriend);

		Clear();
		GuestBookMgr.Clear();
		if (_IsRoseFriend)
			RoseFriendGuestBookMgr.InitRoseFriendGuestBook();
		else
			GuestBookMgr.InitGuestBook();
	}

	public void Clear()
	{
		for (int i = 0; i < m_Nodes.Length; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_Nodes[i].mObj);
		}
	}

	/// <summary>
	/// Fills row _Index with an entry of the answer.
	/// </summary>
	public void Setting(int _Index, CGuestBook _Data)
	{
		BookNode node = m_Nodes[_Index];
		node.mName.text		= _Data.szID;
		node.mLevel.text	= csvLoader.m_string_common.GetName(70000004) + _Data.byLevel;
		node.mText.text		= _Data.szMessage;
		node.mTime.text		= Util.TimeValueToTimeString(_Data.i64SendTime);
		node.mPic.SetImagePath(_Data.iSendUserKey);
		ObjLoader.Show_UI(node.mObj, true);

		bool bDeletable = !m_IsRoseFriend && (Global.Get_IsMyHouse() || _Data.iSendUserKey == Global.m_MyUserIndex.m_UKey);
		ObjLoader.Show_UI(node.mDel, bDeletable);
	}

	void ui_guestBook_bt_tab0()	{ Load(false);	}
	void ui_guestBook_bt_tab1()	{ Load(true);	}

	void ui_guestBook_bt_up()
	{
		if (m_IsRoseFriend)
			RoseFriendGuestBookMgr.PrevPage();
		else
			GuestBookMgr.PrevPage();
	}

	void ui_guestBook_bt_down()
	{
		if (m_IsRoseFriend)
			RoseFriendGuestBookMgr.NextPage();
		else
			GuestBookMgr.NextPage();
	}

	void ui_guestBook_bt_write()
	{
		WriteBox.Show(Global.m_MyNickName, OnCloseWriteBox, MessageLength);
	}

	/// <summary>
	/// After writing, the guestbook shows again from its first page, where the new entry is.
	/// </summary>
	void OnCloseWriteBox(bool bRet, string strMsg)
	{
		if (!bRet)
			return;

		GuestBookMgr.WriteMessage(strMsg);
		Load(false);
	}

	/// <summary>
	/// Deletes the entry and shows the same page again.
	/// </summary>
	void Delete(int _Index)
	{
		GuestBookMgr.Del(_Index);
		Clear();
		GuestBookMgr.DelReloadPage();
	}

	void ui_guestBook_bt_del0()	{ Delete(0); }
	void ui_guestBook_bt_del1()	{ Delete(1); }
	void ui_guestBook_bt_del2()	{ Delete(2); }
	void ui_guestBook_bt_del3()	{ Delete(3); }
	void ui_guestBook_bt_del4()	{ Delete(4); }

	void ui_guestBook_bt_close()
	{
		Hide();
	}

	private class BookNode
	{
		public GameObject		mObj;
		public WebImageLoader	mPic;
		public UILabel			mName;
		public UILabel			mLevel;
		public UILabel			mText;
		public UILabel			mTime;
		public GameObject		mDel;
	}
}
