using UnityEngine;

/// <summary>
/// Social tab of the messages that users sent the player (prefab 4_social/ui_socialMsg), 5 a page
/// from page 1, newest first; a row's read button marks the message read. Write sends a message to
/// one user from the board's write box.
/// </summary>
public class Tap_Message : Tap_
{
	private const int		MessagesPerPage = 5;

	private GameObject		m_pGO;
	private MessageNode[]	m_Nodes = new MessageNode[MessagesPerPage];
	private int				m_Page;
	private int				m_WriteKey;

	public static Tap_Message Get()
	{
		C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		return window != null ? window.GetTap(eTaps.Message) as Tap_Message : null;
	}

	public override void Initialize()
	{
		base.Initialize();

		m_pGO = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialMsg", mParent.transform);
		ObjLoader.SetInvoke(m_pGO.transform, mSocial.transform);

		for (int i = 0; i < MessagesPerPage; ++i)
		{
			MessageNode node = new MessageNode();
			node.mObj	= Util.FindChild(m_pGO, "ui_socialMsg_msg" + i);
			node.mName	= Util.FindChild(node.mObj, "ui_socialMsg_txt_id" + i).GetComponent<UILabel>();
			node.mText	= Util.FindChild(node.mObj, "ui_socialMsg_txt_talk" + i).GetComponent<UILabel>();
			node.mTime	= Util.FindChild(node.mObj, "ui_socialMsg_txt_time" + i).GetComponent<UILabel>();
			node.mNew	= Util.FindChild(node.mObj, "ui_socialMsg_img_new" + i);
			m_Nodes[i] = node;
			Initialize_text(node.mObj, "ui_socialMsg_txt_read" + i, 70000842);
		}
	}

	public override void Open()
	{
		ObjLoader.SetLayer_UI_PopUp(m_pGO);
		// Load_Next counts up before it asks, so 0 loads page 1.
		m_Page = 0;
		Load_Next();
	}

	public override void Close()
	{
		base.Close();
		ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	void Clear_List()
	{
		for (int i = 0; i < MessagesPerPage; ++i)
		{
			m_Nodes[i].mKey = 0;
			ObjLoader.SetLayer_Not_Render(m_Nodes[i].mObj);
		}
	}

	void Send_Load()
	{
		Clear_List();
		PK_CM_LOAD_MESSAGE pk = new PK_CM_LOAD_MESSAGE();
		pk.byPage = (byte)m_Page;
		pk.Send();
		UiMain.Show_Loading(true);
	}

	/// <summary>
	/// No upper bound, as on the board: a page past the end comes back empty.
	/// </summary>
	void Load_Next()
	{
		++m_Page;
		Send_Load();
	}

	void Load_Prev()
	{
		if (m_Page > 1)
			--m_Page;
		Send_Load();
	}

	public void Recv_MC_LOAD_MESSAGE(PK_MC_LOAD_MESSAGE pPacket)
	{
		if (m_pGO.layer == ObjLoader.LAYER_NOT_RENDER || pPacket.byPage != m_Page)
			return;

		Clear_List();
		for (int i = 0; i < pPacket.byArrayCount && i < MessagesPerPage; ++i)
		{
			MessageNode node = m_Nodes[i];
			ObjLoader.SetLayer_UI_PopUp(node.mObj);
			node.mKey		= pPacket.iMessageKey[i];
			node.mName.text	= pPacket.szSendID[i];
			node.mText.text	= pPacket.szMessage[i];
			node.mTime.text	= Util.TimeValueToTimeString(pPacket.i64SendTime[i]);
			if (pPacket.byConfirmFlag[i] == 1)
				ObjLoader.SetLayer_Not_Render(node.mNew);
		}
	}

	public void Set_Confirm(int _MessageKey, byte _ConfirmFlag)
	{
		for (int i = 0; i < MessagesPerPage; ++i)
		{
			if (m_Nodes[i].mKey == _MessageKey && _ConfirmFlag == 1)
				ObjLoader.SetLayer_Not_Render(m_Nodes[i].mNew);
		}
	}

	/// <summary>
	/// A message to the user, written in the board's write box with the board's limit.
	/// </summary>
	public void Write(int _UKey, string _ID)
	{
		m_WriteKey = _UKey;
		WriteBox.Show(_ID, OnCloseWriteBox, 31);
	}

	public void OnCloseWriteBox(bool bRet, string strMsg)
	{
		if (!bRet)
			return;

		PK_CM_SEND_MESSAGE pk = new PK_CM_SEND_MESSAGE();
		pk.iFriend_UserKey	= m_WriteKey;
		pk.szMessage		= strMsg;
		pk.Send();
	}

	//==========================================================================
	// Buttons
	//==========================================================================
	public void ui_socialMsg_bt_up()		{ Load_Prev(); }
	public void ui_socialMsg_bt_down()		{ Load_Next(); }

	public void ui_socialMsg_bt_read(int _Index)
	{
		if (m_Nodes[_Index].mKey == 0)
			return;

		PK_CM_CONFIRM_MESSAGE pk = new PK_CM_CONFIRM_MESSAGE();
		pk.Message_Key		= m_Nodes[_Index].mKey;
		pk.byConfirmFlag	= 1;
		pk.Send();
	}

	/// <summary>
	/// View slot of one message.
	/// </summary>
	private class MessageNode
	{
		public GameObject	mObj;
		public int			mKey;
		public UILabel		mName;
		public UILabel		mText;
		public UILabel		mTime;
		public GameObject	mNew;
	}
}
