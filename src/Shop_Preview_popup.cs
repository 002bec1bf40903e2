/*
 * Preview popup for shop items: Set caches the child widgets, SetInvoke routes every button's
 * click to a same-named method here, and Show renders the popup for a shop code. Items are looked
 * up in the shop renewal table; music entries are previewed with their BGM and a price label,
 * while other entries go straight to a yes/no purchase confirmation. CoinProcess checks the
 * player's coin, candy or heart points against the price and returns a code. Both purchase paths
 * turn that code into a server buy packet or a shortage message, with m_ShopCode holding the code
 * until the buy button or confirm callback.
 */
using UnityEngine;

public class Shop_Preview_popup : MonoBehaviour
{
    /// <summary>
    /// Read from csvLoader when the component is created, so the table must be loaded by then.
    /// </summary>
    private D_shop_renewal_attribute   pCsv      = csvLoader.m_shop_renewal_attribute;

    private GameObject                 m_MainObj = null;
    private UILabel                    m_ui_shop_txt_coin;
    private UISprite                   m_ui_icon_pr_expand0;
	private GameObject                 m_ui_shop_bt_buy;
    private GameObject                 m_ui_shop_bt_cancel;

    /// <summary>
    /// Row last loaded by CoinProcess, Show or Show_Buy_Popup_After_Inspect_Type; each of them
    /// overwrites it.
    /// </summary>
    private D_shop_renewal_attribute._Data PCsvData;
    private int                        m_ShopCode;

    protected GameMain m_GameMain    = null;

    /// <summary>
    /// Must run before SetInvoke or Show; each child is looked up by name under _MainObj.
    /// </summary>
    public void Set(GameObject _MainObj)
    {
        m_MainObj                   = _MainObj;
        m_ui_shop_txt_coin          = Util.FindChild(m_MainObj, "ui_shop_txt_coin").GetComponent<UILabel>();
        m_ui_icon_pr_expand0        = Util.FindChild(m_MainObj, "ui_icon_pr_expand0").GetComponent<UISprite>();
		m_ui_shop_bt_buy            = Util.FindChild(m_MainObj, "ui_shop_bt_buy");
        m_ui_shop_bt_cancel         = Util.FindChild(m_MainObj, "ui_shop_bt_cancel");
    }

    public void SetInvoke()
    {
        // Includes inactive children. Each button's message goes to this component under its own
        // GameObject name, so a button named ui_shop_bt_buy calls ui_shop_bt_buy, and renaming a
        // button detaches its handler.
        Component[] invokes = m_MainObj.transform.GetComponentsInChildren(typeof(UIButtonMessage),true);
        foreach (Component comp in invokes)
        {
            UIButtonMessage c = comp.GetComponent<UIButtonMessage>();
            c.target = this.gameObject;
            c.functionName = comp.gameObject.name;
        }
    }

    private void ui_shop_bt_cancel()
    {
        Util.Log("ui_shop_bt_buy");
        // Hides the popup with code 0, which skips the row lookup in Show.
        Show(false, 0);
    }

    private int Get_MagicPowder_Cost()
    {
        // The cost grows by 15 per upgrade; an upgrade count of 2 gives 15 * 2 + 15 = 45.
        return (15 * Global.m_MyInfo.byMaxPowder_UpgradeCount) + 15;
    }

    /// <summary>
    /// Returns 1 when affordable, -1 for too few coins (PayType 1), -2 for too little candy
    /// (PayType 2), -3 for too few heart points (PayType 4) and -4 for any other PayType; PayTypes
    /// 0 and 3 always pass. It also loads the row into PCsvData.
    /// </summary>
    private int CoinProcess(int ShopCode)
    {
        PCsvData = pCsv.GetData(ShopCode);

        switch (PCsvData.PayType)
        {
            case 0:
                return 1;

            case 1:
                if (PCsvData.Price > Global.m_MyInfo.GetCoin())
                {
                    return -1;
                }
                return 1;

            case 2:

                // 밀가루 구매 후 밀가루 레벨이 0일 때 예외처리
                if (PCsvData.Type1 == 4 && PCsvData.Type2 == 3 && PCsvData.Type3 == 0)
                {
                    int Cost = Get_MagicPowder_Cost();
                    if(Cost > Global.m_MyInfo.GetCandy())
                    {
                        return -2;
                    }

                    return 1;
                }

                if (PCsvData.Price > Global.m_MyInfo.GetCandy())
                {
                    return -2;
                }
                return 1;

            case 3:
                return 1;

            case 4:
                if (PCsvData.Price > Global.m_MyInfo.GetHeartPoint())
                {
                    return -3;
                }
                return 1;
        }

        return -4;
    }

    public void ui_shop_bt_buy()
    {
        Util.Log("ui_shop_bt_buy");
		
		// Buy button in the preview: the popup is hidden in every case, and on success the
		// purchase is sent directly without a confirmation box. A -4 result shows no message.
		int ReturnValue = CoinProcess(m_ShopCode);

		if(ReturnValue == 1)
		{
			PK_CM_BUY_ETC_ITEM Info = new PK_CM_BUY_ETC_ITEM();
			Info.iShopID = m_ShopCode;
			
			Util.Log("PK_CM_BUY_ETC_ITEM Send : " + m_ShopCode);
			Info.Send();
			Info = null;

			Show(false, 0);
		}
		else
		{
			Show(false, 0);
			if(ReturnValue == -1)
			{	
				MsgBox.Popup(70000000);			
			}
			else if(ReturnValue == -2)
			{	
				MsgBox.Popup_NotEnough_Candy(0);			
			}
			else if(ReturnValue == -3)
			{	
				MsgBox.Popup(70000224);			
			}
        }
    }

    public void Show(bool IsShowFlag, int ShopCode)
    {
        // The code is stored even when hiding, so Show(false, 0) resets it to 0.
        m_ShopCode = ShopCode;

        if (IsShowFlag)
        {
            ObjLoader.SetLayer_UI(m_MainObj);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_MainObj);
        }

        // Code 0 only toggles visibility.
        if (ShopCode == 0)
        {
            return;
        }

        PCsvData = pCsv.GetData(ShopCode);

        // Both buttons are made visible again before the type checks, since a music preview may
        // hide the buy button.
        ObjLoader.SetLayer_UI(m_ui_shop_bt_buy);

        ObjLoader.SetLayer_UI(m_ui_shop_bt_cancel);

        // Type1 0 entries are routed by the item table's Type, and only when Type3 is 5; other
        // entries are routed by the shop row's Type2. In both cases type 3 is music and the other
        // handled types open the purchase confirmation.
        if (PCsvData.Type1 == 0)
        {
            if (PCsvData.Type3 == 5)
            {
                D_item_sg_attribute._Data Data = csvLoader.m_item_sg_attribute.GetData(PCsvData.ItemID);

                switch (Data.Type)
                {
                    case 0:     // 바닥, 벽지, 조명
                        Show_Buy_Popup(m_ShopCode);
                        break;

                    case 1:     // 가구
                        Show_Buy_Popup(m_ShopCode);
                        break;

					case 2:		// 배경
						Show_Buy_Popup(m_ShopCode);
						break;

                    case 3:
                        m_ui_icon_pr_expand0.spriteName = "pr_sn_music0_0";
                        m_ui_icon_pr_expand0.MakePixelPerfect();

                        BG_EtcMgr.Play_PrivewBGM(PCsvData.ItemID);

                        // The buy button is hidden when the previewed music is already the
                        // player's background music.
                        if (Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
                        {
                            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_buy);
                        }
                        break;
                }
            }
        }
        else
        {
            switch (PCsvData.Type2)
            {
                case 0:     // 밀가루
                    Show_Buy_Popup(m_ShopCode);
                    break;

                case 1:     // 밀가루교환
                    Show_Buy_Popup(m_ShopCode);
                    break;

                case 2:     // 무게제한
                    Show_Buy_Popup(m_ShopCode);
                    break;

                case 3:     // BGM
                    m_ui_icon_pr_expand0.spriteName = "pr_sn_music0_0";
                    m_ui_icon_pr_expand0.MakePixelPerfect();

                    BG_EtcMgr.Play_PrivewBGM(PCsvData.ItemID);

                    if (Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
                    {
                        ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_buy);
                    }
                    break;
            }
        }
		
		// Sets the price label per PayType; PayType 3 leaves the previous text.
		switch (PCsvData.PayType)
		{
			case 0:
				m_ui_shop_txt_coin.text    = csvLoader.m_string_common.GetName(70000160);
				break;
			case 1:
				m_ui_shop_txt_coin.text    = string.Format(csvLoader.m_string_common.GetName(70000251), PCsvData.Price);
				break;
			case 2:
				m_ui_shop_txt_coin.text    = string.Format(csvLoader.m_string_common.GetName(70000253), PCsvData.Price);
				break;
			case 4:
				m_ui_shop_txt_coin.text    = string.Format(csvLoader.m_string_common.GetName(70000255), PCsvData.Price);
				break;
		}
    }

    /// <summary>
    /// Decides per item: music goes to the preview through Show(true, ...), and other types open
    /// the confirmation without showing the preview. Code 0 is ignored.
    /// </summary>
    public void Show_Buy_Popup_After_Inspect_Type(int _ShopCode)
    {
        if (_ShopCode == 0)
        {
            return;
        }

        PCsvData = pCsv.GetData(_ShopCode);

        if (PCsvData.Type1 == 0)
        {
            if (PCsvData.Type3 == 5)
            {
                D_item_sg_attribute._Data Data = csvLoader.m_item_sg_attribute.GetData(PCsvData.ItemID);

                switch (Data.Type)
                {
                    case 0:     // 바닥, 벽지, 조명
                        Show_Buy_Popup(_ShopCode);
                        break;

                    case 1:     // 가구
                        Show_Buy_Popup(_ShopCode);
                        break;

					case 2:		// 배경
						Show_Buy_Popup(_ShopCode);
						break;

                    case 3:
                        Show(true, _ShopCode);
                        break;
                }
            }
        }
        else
        {
            switch (PCsvData.Type2)
            {
                case 0:     // 밀가루
                    Show_Buy_Popup(_ShopCode);
                    break;

                case 1:     // 밀가루교환
                    Show_Buy_Popup(_ShopCode);
                    break;

                case 2:     // 무게제한
                    Show_Buy_Popup(_ShopCode);
                    break;

                case 3:     // BGM
                    Show(true, _ShopCode);
                    break;
            }
        }
    }
	
	/// <summary>
	/// Stores the code for __CallBack_Buy and opens a yes/no box when CoinProcess returns 1;
	/// otherwise it shows the shortage message for -1, -2 or -3, and nothing for -4.
	/// </summary>
	public void Show_Buy_Popup(int _ShopCode)
	{		
		m_ShopCode = _ShopCode;
		
		int ReturnValue = CoinProcess(m_ShopCode);
		
		if(ReturnValue == 1)
		{
			MsgBox.Popup(70000524, ePopupStyle.YesNo, __CallBack_Buy);
		}
		else
		{
			if(ReturnValue == -1)
			{	
				MsgBox.Popup(70000000);			
			}
			else if(ReturnValue == -2)
			{	
				MsgBox.Popup_NotEnough_Candy(0);			
			}
			else if(ReturnValue == -3)
			{	
				MsgBox.Popup(70000224);			
			}
		}
	}
    #region MsgBox CallBack
    /// <summary>
    /// Sends the buy packet for m_ShopCode on yes, so the code must not change while the box is
    /// open; on no, nothing happens.
    /// </summary>
    private void __CallBack_Buy(bool _Is)
    {
        if (!_Is)
        {
            return;
        }

        PK_CM_BUY_ETC_ITEM Info = new PK_CM_BUY_ETC_ITEM();
        Info.iShopID = m_ShopCode;

        Util.Log("PK_CM_BUY_ETC_ITEM Send : " + m_ShopCode);
        Info.Send();
        Info = null;
    }

    #endregion
}
