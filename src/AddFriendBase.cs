using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One tab of the friend-add window (Tap_AddFriend). Its panel is the child ui_socialFind_list + the
/// tab's Type number of ui_socialFind; rows (prefab 3_scroll/ui_socialFind_scroll_con) go into that
/// panel's grid, at most mRowsPerPage of them. A row's button calls
/// C_ui_social.ui_socialFind_scroll_bt_sub, which hands the row index to OnSubButtonDown.
/// </summary>
public class AddFriendBase
{
	/// <summary>
	/// Also the index of the tab in Tap_AddFriend and the number of its panel.
	/// </summary>
	public enum Type
	{
		Invite		= 0,
		Random		= 1,
		ComeBack	= 2,
		Search		= 3,
	}

	/// <summary>
	/// Action of CM_ACTION_FRIEND that asks a user to be a friend.
	/// </summary>
	protected const byte		ACTION_ADD_FRIEND = 0;

	protected C_ui_social		mSocial;
	protected Tap_AddFriend		mTap;
	protected Type				mType;
	protected int				mRowsPerPage;

	protected GameObject		mRoot;
	protected UIGrid			mGrid;

	protected List<ListInfo>	mList = new List<ListInfo>();
	protected int				mCurListPage;
	/// <summary>
	/// Rows listed so far; while a row is being added it is also that row's index.
	/// </summary>
	protected int				mCurListCount;

	public void Init(C_ui_social _Social, Tap_AddFriend _Tap, Type _Type, int _RowsPerPage)
	{
		mSocial			= _Social;
		mTap			= _Tap;
		mType			= _Type;
		mRowsPerPage	= _RowsPerPage;

		mRoot = GameObject.Find("ui_socialFind_list" + (int)_Type);
		mGrid = Util.FindChild(mRoot, "ui_socialFind_grid").GetComponent<UIGrid>();

		_InitOwn();
	}

	protected virtual void _InitOwn()
	{
	}

	public virtual void Show(bool bVisible)
	{
		if (bVisible)
			ObjLoader.SetLayer_UI_PopUp(mRoot);
		else
			ObjLoader.SetLayer_Not_Render(mRoot);
	}

	/// <summary>
	/// Called each time the tab is shown; with _IsReset the paging starts again.
	/// </summary>
	public virtual void Refresh(bool _IsReset)
	{
		if (_IsReset)
		{
			ClearList();
			mCurListPage = 0;
		}
	}

	/// <summary>
	/// Paging of the tabs that page by themselves (the search tab has its own buttons).
	/// </summary>
	public virtual void Prev_Page()
	{
	}

	public virtual void Next_Page()
	{
	}

	public void ClearList()
	{
		mGrid.ClearItems();
		mList.Clear();
		mCurListCount = 0;
	}

	/// <summary>
	/// Adds a row for the user; a full page takes no more rows.
	/// </summary>
	public void AddScroll(int _Key, string _ID, int _BtnType, bool _IsInvited = false, string _Pic = "")
	{
		if (mCurListCount >= mRowsPerPage)
		{
			Util.Log("AddScroll : page full, " + _ID + " not listed");
			return;
		}

		GameObject obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_socialFind_scroll_con");
		mGrid.AddItem(obj.transform);

		ListInfo li			= new ListInfo();
		li.mKey				= _Key;
		li.mName			= _ID;
		li.mPicture			= _Pic;
		li.mBtnType			= _BtnType;
		li.m_IsAlreadyInvite = _IsInvited;
		li.mObj				= obj;

		li.mNameText		= Util.FindChild(obj, "ui_socialFind_scroll_txt_id").GetComponent<UILabel>();
		li.mNameText.text	= _ID;

		// Invite rows are messenger friends, who have no user key to look a photo up by.
		li.mPhoto = Util.FindChild(obj, "ui_socialFind_scroll_img_photo").GetComponent<WebImageLoader>();
		if (_BtnType != (int)Type.Invite)
			li.mPhoto.SetImagePath(_Key);

		GameObject bt		= Util.FindChild(obj, "ui_socialFind_scroll_bt_sub");
		li.mSubButton		= bt.GetComponent<UIButton>();
		li.mSubButtonSpr	= bt.GetComponent<UISprite>();
		li.mSubButtonText	= Util.FindChild(obj, "ui_socialFind_scroll_txt_sub").GetComponent<UILabel>();

		UIButtonMessage msg	= bt.GetComponent<UIButtonMessage>();
		msg.target			= mSocial.gameObject;
		msg.functionName	= "ui_socialFind_scroll_bt_sub";

		mList.Add(li);
		Set_Button_Image();
		mCurListCount++;

		ObjLoader.SetLayer(obj, mRoot.layer);
		mGrid.Reposition();
	}

	/// <summary>
	/// Sets the button of the row being added, mList[mCurListCount]: greyed once asked (or for a
	/// user who is already a friend or the player).
	/// </summary>
	protected virtual void Set_Button_Image()
	{
		ListInfo li = mList[mCurListCount];

		if (li.mBtnType == (int)Type.Invite)
			li.mSubButtonSpr.Set("ui_socialFind_bt_invite");
		else
			li.mSubButtonSpr.Set("ui_socialFind_bt_add");

		bool bDone = li.m_IsAlreadyInvite;
		if (li.mBtnType != (int)Type.Invite)
		{
			if (li.mKey == Global.m_MyUserIndex.m_UKey || Global.GetFriend_byUkey(li.mKey) != null)
				bDone = true;
		}

		Set_Done(li, bDone);
	}

	protected void Set_Done(ListInfo li, bool _IsDone)
	{
		li.m_IsAlreadyInvite = _IsDone;
		if (_IsDone)
		{
			li.mSubButtonText.text	= csvLoader.m_string_common.GetName(70000567);
			li.mSubButton.isEnabled = false;
		}
		else
		{
			li.mSubButtonText.text	= csvLoader.m_string_common.GetName(70000566);
			li.mSubButton.isEnabled = true;
		}
	}

	/// <summary>
	/// A row's button: asks the row's user to be a friend and greys the button.
	/// </summary>
	public virtual void OnSubButtonDown(int _Index)
	{
		if (_Index < 0 || _Index >= mList.Count)
			return;

		ListInfo li = mList[_Index];
		if (li.m_IsAlreadyInvite)
			return;

		PK_CM_ACTION_FRIEND pk = new PK_CM_ACTION_FRIEND();
		pk.byActionFlag		= ACTION_ADD_FRIEND;
		pk.SzID				= li.mName;
		pk.iFriend_UserKey	= li.mKey;
		pk.Send();

		if (li.mBtnType == (int)Type.Random)
			QuestMgr.Checking_RandomFriend();

		Set_Done(li, true);
	}

	/// <summary>
	/// Index of the row whose button is _Button, or -1.
	/// </summary>
	public int Get_Index(GameObject _Button)
	{
		for (int i = 0; i < mList.Count; ++i)
		{
			if (mList[i].mSubButton != null && mList[i].mSubButton.gameObject == _Button)
				return i;
		}
		return -1;
	}
}
