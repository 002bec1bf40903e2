using UnityEngine;

/// <summary>
/// Social tab of one user's info (prefab 4_social/ui_socialInfo), opened with the user's key: photo,
/// ID, level, self-introduction and friend count, loaded from the server. On the player's own info
/// the photo button takes the picture, and the tab edits the introduction and opens the gift box and
/// the messages. On another user's info it adds or removes the friend, visits, writes a message,
/// and at home accepts or rejects the coop that this user asked for on one of the player's tables.
/// </summary>
public class Tap_UserInfo : Tap_
{
	/// <summary>
	/// Actions of CM_ACTION_FRIEND.
	/// </summary>
	const byte				ACTION_ADD_FRIEND		= 0;
	const byte				ACTION_REMOVE_FRIEND	= 1;

	private GameObject		m_pGO;
	private WebImageLoader	m_Photo;
	private UILabel			m_LB_ID;
	private UILabel			m_LB_Level;
	private UILabel			m_LB_Introduce;
	private UILabel			m_LB_FriendCount;
	private UILabel			m_LB_Coop;
	private GameObject		m_GO_Mine;
	private GameObject		m_GO_Other;
	private GameObject		m_GO_Add;
	private GameObject		m_GO_Remove;
	private GameObject		m_GO_Coop;

	private int				m_Key;
	private string			m_ID = string.Empty;
	private eFriendState	m_FriendState = eFriendState.Unknown;
	/// <summary>
	/// At home, the player's table that holds this user's coop request, else null.
	/// </summary>
	private BuildingData	m_CoopBD;

	public static Tap_UserInfo Get()
	{
		C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		return window != null ? window.GetTap(eTaps.UserInfo) as Tap_UserInfo : null;
	}

	public override void Initialize()
	{
		base.Initialize();

		m_pGO = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialInfo", mParent.transform);
		ObjLoader.SetInvoke(m_pGO.transform, mSocial.transform);

		m_Photo				= Util.FindChild(m_pGO, "ui_socialInfo_img_photo").GetComponent<WebImageLoader>();
		m_LB_ID				= Util.FindChild(m_pGO, "ui_socialInfo_txt_id").GetComponent<UILabel>();
		m_LB_Level			= Util.FindChild(m_pGO, "ui_socialInfo_txt_lv").GetComponent<UILabel>();
		m_LB_Introduce		= Util.FindChild(m_pGO, "ui_socialInfo_txt_intro").GetComponent<UILabel>();
		m_LB_FriendCount	= Util.FindChild(m_pGO, "ui_socialInfo_txt_friend").GetComponent<UILabel>();
		m_LB_Coop			= Util.FindChild(m_pGO, "ui_socialInfo_txt_coop").GetComponent<UILabel>();
		m_GO_Mine			= Util.FindChild(m_pGO, "ui_socialInfo_mine");
		m_GO_Other			= Util.FindChild(m_pGO, "ui_socialInfo_other");
		m_GO_Add			= Util.FindChild(m_pGO, "ui_socialInfo_bt_add");
		m_GO_Remove			= Util.FindChild(m_pGO, "ui_socialInfo_bt_remove");
		m_GO_Coop			= Util.FindChild(m_pGO, "ui_socialInfo_coop");

		Initialize_text(m_pGO, "ui_socialInfo_txt_introBt",	70000821);
		Initialize_text(m_pGO, "ui_socialInfo_txt_gift",	70000822);
		Initialize_text(m_pGO, "ui_socialInfo_txt_add",		70000824);
		Initialize_text(m_pGO, "ui_socialInfo_txt_remove",	70000825);
		Initialize_text(m_pGO, "ui_socialInfo_txt_visit",	70000826);
		Initialize_text(m_pGO, "ui_socialInfo_txt_accept",	70000827);
		Initialize_text(m_pGO, "ui_socialInfo_txt_reject",	70000828);
	}

	public override void Open(int Key)
	{
		m_Key = Key;
		Open();
	}

	/// <summary>
	/// Shows what is known at once (the photo, the coop request on the table) and asks the server for
	/// the rest.
	/// </summary>
	public override void Open()
	{
		m_ID				= string.Empty;
		m_FriendState		= eFriendState.Unknown;
		m_LB_ID.text		= string.Empty;
		m_LB_Level.text		= string.Empty;
		m_LB_Introduce.text	= string.Empty;
		m_LB_FriendCount.text = string.Empty;
		Initialize_text(m_pGO, "ui_socialInfo_txt_message", IsMine() ? 70000823 : 70000843);
		m_Photo.SetImagePath(m_Key);
		Find_CoopRequest();
		Refresh_Buttons();

		PK_CM_LOAD_INTRODUCE_INFO pk = new PK_CM_LOAD_INTRODUCE_INFO();
		pk.m_iView_UserKey = m_Key;
		pk.Send();
		UiMain.Show_Loading(true);

		PK_CM_LOAD_FRIENDCOUNT_INFO pkCount = new PK_CM_LOAD_FRIENDCOUNT_INFO();
		pkCount.i64View_UserKey = m_Key;
		pkCount.Send();
	}

	public override void Close()
	{
		base.Close();
		ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	bool IsMine()
	{
		return m_Key == Global.m_MyUserIndex.m_UKey;
	}

	bool IsOpen(int _Key)
	{
		return m_Key == _Key && m_pGO.layer != ObjLoader.LAYER_NOT_RENDER;
	}

	/// <summary>
	/// The player's producing table on which this user's coop request waits, at home only.
	/// </summary>
	void Find_CoopRequest()
	{
		m_CoopBD = null;
		if (!Global.Get_IsMyHouse() || IsMine())
			return;

		foreach (BuildingData bd in BuildingMgr.m_Buildings_for_Production)
		{
			if (bd.GetDbType() == eDbType.Coop && bd.GetCoopState() == eCoopState.Request && bd.m_FriendInfo.UserKey == m_Key)
			{
				m_CoopBD = bd;
				return;
			}
		}
	}

	/// <summary>
	/// The buttons of whose info this is; add for a user who is no friend, remove for a friend.
	/// </summary>
	void Refresh_Buttons()
	{
		bool isFriend = m_FriendState == eFriendState.Buddy || m_FriendState == eFriendState.Support;

		ObjLoader.SetLayer_UI_PopUp(m_pGO);
		if (IsMine())
		{
			ObjLoader.SetLayer_Not_Render(m_GO_Other);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_GO_Mine);
			ObjLoader.SetLayer_Not_Render(isFriend ? m_GO_Add : m_GO_Remove);
		}

		if (m_CoopBD == null)
			ObjLoader.SetLayer_Not_Render(m_GO_Coop);
		else
			m_LB_Coop.text = string.Format(csvLoader.m_string_common.GetName(70000829), m_ID);
	}

	//==========================================================================
	// Answers
	//==========================================================================
	public void Recv_MC_LOAD_INTRODUCE_INFO(PK_MC_LOAD_INTRODUCE_INFO pPacket)
	{
		if (!IsOpen(pPacket.iView_UserKey))
			return;

		m_ID				= pPacket.szID;
		m_FriendState		= (eFriendState)pPacket.byFriendState;
		m_LB_ID.text		= pPacket.szID;
		m_LB_Level.text		= csvLoader.m_string_common.GetName(70000004) + pPacket.byLevel;
		m_LB_Introduce.text	= pPacket.szIntroduce;
		m_Photo.SetImagePath(m_Key);
		Refresh_Buttons();
	}

	public void Recv_MC_LOAD_FRIENDCOUNT_INFO(PK_MC_LOAD_FRIENDCOUNT_INFO pPacket)
	{
		if (!IsOpen((int)pPacket.i64View_UserKey))
			return;

		m_LB_FriendCount.text = string.Format(csvLoader.m_string_common.GetName(70000820), pPacket.iFriendCount);
	}

	public void Set_Introduce(int _Key, string _Introduce)
	{
		if (IsOpen(_Key))
			m_LB_Introduce.text = _Introduce;
	}

	public void Refresh_Photo(int _Key)
	{
		if (IsOpen(_Key))
			m_Photo.SetImagePath(_Key);
	}

	public void Set_FriendState(int _Key, eFriendState _State)
	{
		if (!IsOpen(_Key))
			return;

		m_FriendState = _State;
		Refresh_Buttons();
	}

	/// <summary>
	/// The coop request of that user was answered: its buttons go.
	/// </summary>
	public void Refresh_Coop(int _Key)
	{
		if (!IsOpen(_Key))
			return;

		Find_CoopRequest();
		Refresh_Buttons();
	}

	//==========================================================================
	// Buttons
	//==========================================================================
	/// <summary>
	/// The player's own photo button takes the picture.
	/// </summary>
	public void ui_socialInfo_bt_photo()
	{
		if (!IsMine())
			return;

		PK_CM_SET_MYPICTURE pk = new PK_CM_SET_MYPICTURE();
		pk.Send();
	}

	/// <summary>
	/// The introduction is written in the board's write box, with the board's limit.
	/// </summary>
	public void ui_socialInfo_bt_intro()
	{
		WriteBox.Show(Global.m_MyNickName, OnCloseIntroduce, 31);
	}

	public void OnCloseIntroduce(bool bRet, string strMsg)
	{
		if (!bRet)
			return;

		PK_CM_SET_MYINTRODUCE pk = new PK_CM_SET_MYINTRODUCE();
		pk.szIntroduce = strMsg;
		pk.Send();
	}

	public void ui_socialInfo_bt_gift()
	{
		mSocial.OpenTap(eTaps.Gift, m_Key);
	}

	/// <summary>
	/// On the player's own info: the messages; on another user's: a message to that user.
	/// </summary>
	public void ui_socialInfo_bt_message()
	{
		if (IsMine())
			mSocial.OpenTap(eTaps.Message, m_Key);
		else
			(mSocial.GetTap(eTaps.Message) as Tap_Message).Write(m_Key, m_ID);
	}

	public void ui_socialInfo_bt_add()
	{
		Send_Action_Friend(ACTION_ADD_FRIEND);
	}

	public void ui_socialInfo_bt_remove()
	{
		Send_Action_Friend(ACTION_REMOVE_FRIEND);
	}

	void Send_Action_Friend(byte _Action)
	{
		PK_CM_ACTION_FRIEND pk = new PK_CM_ACTION_FRIEND();
		pk.byActionFlag		= _Action;
		pk.SzID				= m_ID;
		pk.iFriend_UserKey	= m_Key;
		pk.Send();
	}

	public void ui_socialInfo_bt_visit()
	{
		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		if (ui == null)
		{
			Util.LogError("Tap_UserInfo : no UnderBt");
			return;
		}
		ui.VisitToFriend_byUKey(m_Key);
	}

	public void ui_socialInfo_bt_accept()
	{
		if (m_CoopBD == null)
			return;

		PK_CM_ACCEPT_COOP pk = new PK_CM_ACCEPT_COOP();
		pk.Friend_UserKey	= m_Key;
		pk.iCoopObjectKey	= m_CoopBD.GetUKey();
		pk.iItemID			= m_CoopBD.GetItemCode();
		pk.Send();
		UiMain.Show_Loading(true);
	}

	public void ui_socialInfo_bt_reject()
	{
		if (m_CoopBD == null)
			return;

		PK_CM_REJECT_COOP pk = new PK_CM_REJECT_COOP();
		pk.Friend_UserKey	= m_Key;
		pk.iCoopObjectKey	= m_CoopBD.GetUKey();
		pk.iItemID			= m_CoopBD.GetItemCode();
		pk.Send();
		UiMain.Show_Loading(true);
	}
}
