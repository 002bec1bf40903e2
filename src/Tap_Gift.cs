using UnityEngine;

/// <summary>
/// Social tab of the player's gift box (prefab 4_social/ui_socialGift), 5 gifts a page from page 1:
/// sender, item, message and time. The page's packet stays on the box's GiftMono; a row's button
/// takes that gift into the inventory.
/// </summary>
public class Tap_Gift : Tap_
{
	private const int		GiftsPerPage = 5;

	private GameObject		m_pGO;
	private GiftMono		m_Mono;
	private GiftNode[]		m_Nodes = new GiftNode[GiftsPerPage];
	private int				m_Page;

	public static Tap_Gift Get()
	{
		C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		return window != null ? window.GetTap(eTaps.Gift) as Tap_Gift : null;
	}

	public override void Initialize()
	{
		base.Initialize();

		m_pGO = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialGift", mParent.transform);
		ObjLoader.SetInvoke(m_pGO.transform, mSocial.transform);
		m_Mono = m_pGO.GetComponent<GiftMono>();

		for (int i = 0; i < GiftsPerPage; ++i)
		{
			GiftNode node = new GiftNode();
			node.mObj	= Util.FindChild(m_pGO, "ui_socialGift_gift" + i);
			node.mName	= Util.FindChild(node.mObj, "ui_socialGift_txt_id" + i).GetComponent<UILabel>();
			node.mItem	= Util.FindChild(node.mObj, "ui_socialGift_txt_item" + i).GetComponent<UILabel>();
			node.mText	= Util.FindChild(node.mObj, "ui_socialGift_txt_talk" + i).GetComponent<UILabel>();
			node.mTime	= Util.FindChild(node.mObj, "ui_socialGift_txt_time" + i).GetComponent<UILabel>();
			m_Nodes[i] = node;
			Initialize_text(node.mObj, "ui_socialGift_txt_get" + i, 70000841);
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

	/// <summary>
	/// The page again, after a gift was taken.
	/// </summary>
	public void Reload()
	{
		if (m_pGO.layer != ObjLoader.LAYER_NOT_RENDER)
			Send_Load();
	}

	void Send_Load()
	{
		m_Mono.mGift = null;
		for (int i = 0; i < GiftsPerPage; ++i)
			ObjLoader.SetLayer_Not_Render(m_Nodes[i].mObj);

		// The request shows the loading overlay itself.
		PK_CM_LOAD_GIFT pk = new PK_CM_LOAD_GIFT();
		pk.byPage = (byte)m_Page;
		pk.Send();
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

	public void Recv_MC_LOAD_GIFT(PK_MC_LOAD_GIFT pPacket)
	{
		if (m_pGO.layer == ObjLoader.LAYER_NOT_RENDER || pPacket.byPage != m_Page)
			return;

		m_Mono.mGift = pPacket;
		for (int i = 0; i < pPacket.byArrayCount && i < GiftsPerPage; ++i)
		{
			GiftNode node = m_Nodes[i];
			ObjLoader.SetLayer_UI_PopUp(node.mObj);
			D_string_item._Data item = csvLoader.m_string_item.GetData(pPacket.iProductCode[i]);
			node.mName.text	= pPacket.szSendID[i];
			node.mItem.text	= item != null ? item.Name : string.Empty;
			node.mText.text	= pPacket.szMessage[i];
			node.mTime.text	= Util.TimeValueToTimeString(pPacket.i64SendTime[i]);
		}
	}

	//==========================================================================
	// Buttons
	//==========================================================================
	public void ui_socialGift_bt_up()		{ Load_Prev(); }
	public void ui_socialGift_bt_down()		{ Load_Next(); }

	/// <summary>
	/// Takes the row's gift; the item goes to the inventory that the store button of a building uses:
	/// coop and shared-menu tables to the item inventory, other buildings to the building inventory.
	/// </summary>
	public void ui_socialGift_bt_get(int _Index)
	{
		PK_MC_LOAD_GIFT page = m_Mono.mGift;
		if (page == null || _Index >= page.byArrayCount)
			return;

		D_item_i_attribute._Data data = csvLoader.m_item_i_attribute.GetData(page.iProductCode[_Index]);
		if (data == null)
		{
			Util.LogError("Tap_Gift : not a building item " + page.iProductCode[_Index]);
			return;
		}

		PK_CM_RECEIVE_GIFT pk = new PK_CM_RECEIVE_GIFT();
		pk.iGiftKey			= page.iGiftKey[_Index];
		pk.m_ProductCode	= page.iProductCode[_Index];
		pk.byInvenType		= (byte)((data.DB_Type == (int)eDbType.Mepa || data.DB_Type == (int)eDbType.Coop) ? eInvenType.eTYPE_INTERIOR_INVEN : eInvenType.eTYPE_EXTERIOR_INVEN);
		pk.byScale			= 3;
		pk.Send();
		UiMain.Show_Loading(true);
	}

	/// <summary>
	/// View slot of one gift.
	/// </summary>
	private class GiftNode
	{
		public GameObject	mObj;
		public UILabel		mName;
		public UILabel		mItem;
		public UILabel		mText;
		public UILabel		mTime;
	}
}
