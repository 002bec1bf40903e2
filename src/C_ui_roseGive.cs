using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Window for giving the visited player roses that cost something (prefab ui_roseGive): one row per
/// rose_item_attribute entry other than the free one, with its price and the roses it gives. A row
/// checks that the player can pay and sends the rose.
/// </summary>
public class C_ui_roseGive : UiBase
{
	private UILabel							m_LB_NickName;
	private List<D_rose_item_attribute._Data>	m_Items = new List<D_rose_item_attribute._Data>();
	private List<GameObject>				m_Buttons = new List<GameObject>();

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_NickName = Util.FindChild(m_pGO, "ui_roseGive_txt_id").GetComponent<UILabel>();
		UIGrid grid = Util.FindChild(m_pGO, "ui_roseGive_grid").GetComponent<UIGrid>();

		for (int i = 0; i < csvLoader.m_rose_item_attribute.GetCount(); ++i)
		{
			D_rose_item_attribute._Data data = csvLoader.m_rose_item_attribute.GetByIndex(i);
			if (data.mBuyType == D_rose_item_attribute.BuyType.Free)
				continue;

			GameObject obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_roseGive_scroll_con");
			grid.AddItem(obj.transform);

			Util.FindChild(obj, "ui_roseGive_scroll_txt_price").GetComponent<UILabel>().text = data.mPrice.ToString();
			Util.FindChild(obj, "ui_roseGive_scroll_txt_count").GetComponent<UILabel>().text = data.mGiveRoseCount.ToString();
			Util.FindChild(obj, "ui_roseGive_scroll_img_type").GetComponent<UISprite>().Set("ui_roseGive_img_type" + (int)data.mBuyType);

			GameObject bt = Util.FindChild(obj, "ui_roseGive_scroll_bt_give");
			UIButtonMessage msg	= bt.GetComponent<UIButtonMessage>();
			msg.target			= m_pGO;
			msg.functionName	= "ui_roseGive_scroll_bt_give";

			m_Items.Add(data);
			m_Buttons.Add(bt);
			ObjLoader.SetLayer(obj, m_pGO.layer);
		}
		grid.Reposition();
	}

	public override void Show()
	{
		base.Show();
		m_LB_NickName.text = Global.m_VisitUser.NickName;
	}

	/// <summary>
	/// A row's button; the message carries the button.
	/// </summary>
	void ui_roseGive_scroll_bt_give(GameObject _Button)
	{
		int nIndex = m_Buttons.IndexOf(_Button);
		if (nIndex < 0)
			return;

		D_rose_item_attribute._Data data = m_Items[nIndex];
		switch (data.mBuyType)
		{
		case D_rose_item_attribute.BuyType.Coin :
			if (Global.m_MyInfo.GetCoin() < data.mPrice)
			{
				MsgBox.Popup_NotEnough_Coin(data.mPrice - Global.m_MyInfo.GetCoin());
				return;
			}
			break;
		case D_rose_item_attribute.BuyType.Candy :
			if (Global.m_MyInfo.GetCandy() < data.mPrice)
			{
				MsgBox.Popup_NotEnough_Candy(data.mPrice - Global.m_MyInfo.GetCandy());
				return;
			}
			break;
		case D_rose_item_attribute.BuyType.Heart :
			if (Global.m_MyInfo.GetHeartPoint() < data.mPrice)
			{
				MsgBox.Popup_NotEnough_Heart(data.mPrice - Global.m_MyInfo.GetHeartPoint());
				return;
			}
			break;
		}

		Hide();
		RoseMgr.Send_Rose(data.mId);
	}

	void ui_roseGive_bt_close()
	{
		Hide();
	}
}
