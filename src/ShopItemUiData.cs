/*
 * Drives one row of the shop list. Setup stores the row's root object and shop code and calls
 * assign, which finds the child widgets, loads the shop table row into PCsvData and creates the
 * icon, inventory button, preview button and guide arrow. Reassign then fills the badge, lock
 * state, name, description, price and icon from that row and the player's state. SetInvoke routes
 * each child button's click to the public method named like the button object. Clicks branch on
 * Type1, Type2, Type3 and PayType into previews, inventory, a yes/no popup and then billing or a
 * server packet, reading the m_CoinState and m_IsLock values the last refresh left.
 */
using System;
using UnityEngine;

/////
/// @class Shop_Ui에 사용할 Data
///
/////

public class ShopItemUiData : MonoBehaviour
{
    /// <summary>
    /// Affordability of the current row. Setup and CoinProcess reset it to Enough, and only
    /// CoinProcess lowers it to a shortage value. CheckCoin reads it on click, so it reflects the
    /// balance at the last refresh, not at the moment of the click.
    /// </summary>
    private CoinEnum m_CoinState;

    /// <summary>
    /// Root of this row's widget hierarchy. assign searches its children by name, and the created
    /// buttons and guide arrow are parented to it.
    /// </summary>
    public GameObject m_GameObject;
    /// <summary>
    /// Shop table ID shown by this row. It keys PCsvData and is the ID that BuyManager bills or
    /// sends to the server.
    /// </summary>
    public int m_ShopCode = 0;

    /// <summary>
    /// Sprite names for the small corner badge, chosen by SmallIconProcess.
    /// </summary>
    private string m_Shop_Icon_Event_String = "shop_icon_event";
    private string m_Shop_Icon_New_String = "shop_icon_new";
    private string m_Shop_Icon_Hot_String = "shop_icon_hot";

    private UISprite m_ui_icon_new;                     //! 최신 , 이벤트 , 핫!
    private GameObject m_ui_shop_scroll_img_obj;       //! 이미지 붙일곳
    private UISprite m_Icon_img_obj;                    //! 이미지 ( 실제 붙는 이미지 )
    private UILabel m_ui_shop_scroll_txt_coin;          //! 코인
    private UILabel m_ui_shop_scroll_txt_data;          //! 자료
    private UILabel m_ui_shop_scroll_txt_state;         //! 이미 있습니다.
    private UILabel m_ui_shop_scroll_txt_title;         //! 이름
    private UISprite m_ui_shop_scroll_con_noBuy;        //! 구매 불가
    private UISprite m_ui_shop_scroll_img_lock;         //! 이미지 자
    private UILabel m_ui_shop_scroll_txt_rock;          //! 구매 불가 텍스트
    private GameObject m_GO_ui_shop_scroll_bt_goInven;  //! 인벤 갔다오기 버튼

    private GameObject m_GO_ui_shop_scroll_bt_preview;  //! 구슬 글러브 미리보기 버튼

    /// <summary>
    /// Shop table row for m_ShopCode. assign loads it, and Reassign(int) reloads it only when the
    /// code changes. Nearly every method reads it, so none of them may run before assign.
    /// </summary>
    private D_shop_renewal_attribute._Data PCsvData;
    /// <summary>
    /// Owning shop window, found by object name in Setup. All Edit and ShowPreview calls go through
    /// it.
    /// </summary>
    private C_ui_shop_new m_ui_shop_new;

    /// <summary>
    /// These table references are taken from csvLoader when this component instance is created, so
    /// those tables must already be loaded at that point.
    /// </summary>
    private D_shop_renewal_attribute pCsv = csvLoader.m_shop_renewal_attribute;
    private D_item_sg_attribute pSgCsv = csvLoader.m_item_sg_attribute;
    private D_item_c_attribute pcCsv = csvLoader.m_item_c_attribute;

    /// <summary>
    /// True while a lock overlay is shown. The ShowLockImage helpers set it, and InvenProcess skips
    /// the globe-expansion check when it is already set.
    /// </summary>
    private bool m_IsLock = false;

    /// <summary>
    /// Guide arrow created once in assign. Reassign hides it and shows it again only for a matching
    /// quest.
    /// </summary>
    private GameObject pGuideObj;

////////////////////////////////////////////////////////
/////  Public Funcitons
////////////////////////////////////////////////////////

    ////
    /// @brief 인벤으로 가는 버튼
    ////
    public void ui_shop_scroll_bt_goInven()
    {
        // Reached by name through the UIButtonMessage wiring done in SetInvoke. Opens the
        // inventory on the tab matching this row: snowglove rows map their Type2 to a tab,
        // building skin rows open tab 0, and any other row does nothing.
        if( Util.IsLoging)
            Util.Log("ui_shop_scroll_bt_goInven");

        // Globe expansion rows are excluded here, so this button does nothing for them.
        if(PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type && PCsvData.Type2 != (int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type)
        {
            // Starts on the globe tab, which is kept for any Type2 not matched below.
            int InvenPos = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type;                   //! 스노우 글러브

            if(PCsvData.Type2 == (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type)     //! 배경
                 InvenPos = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Img;                      //! 배경
            else if(PCsvData.Type2 == (int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type)        //! 음악
                 InvenPos = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Music;                      //! 배경음악
            else if(PCsvData.Type2 == (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type)     //! 구슬
                 InvenPos = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type;                      //! 구슬

            UiMain.OpenInven(InvenPos);
        }
        else if(PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Miffy_Type && PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Skin)      //! 타일
        {
            UiMain.OpenInven( 0 );
        }
    }

    ////
    /// @brief 미리보기 버튼
    ////
    public void ui_shop_scroll_bt_preview()
    {

        // The preview opens with true for a globe and false for a background, always keyed by the
        // shop ID rather than the item ID. Music rows, and any other subtype, open nothing.
        int ShopCode = PCsvData.ID;             //! 샵 코드
        int ItemCode = PCsvData.ItemID;         //! 아이템 ID

        if( Util.IsLoging)
            Util.Log("Preview _ShopCode =" + ShopCode + ", itemCode=" + ItemCode);

        if( PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type )
        {
            if(PCsvData.Type2 == (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type)
            {
                Global.Show_Shop_Preview(false, ShopCode);
            }
            else if(PCsvData.Type2 == (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type)
            {
                Global.Show_Shop_Preview(true, ShopCode);
            }
        }
        else if( PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Miffy_Type && PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Skin) //! 미구현 타일
        {
            // For building skin rows, the globe/background choice comes from the item_sg table's
            // Type for this ItemID, not from the shop row's Type2.
            D_item_sg_attribute._Data ItemSgCsv = csvLoader.m_item_sg_attribute.GetData( ItemCode );

            if( ItemSgCsv.Type == (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type )
            {
                Global.Show_Shop_Preview(false, ShopCode);
            }
            else if( ItemSgCsv.Type == (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type )
            {
                Global.Show_Shop_Preview(true, ShopCode);
            }
        }
    }

    ////
    /// @brief 버튼 ( 보물상자 , 구입하기, 사용하기)
    ////
    public void ui_shop_scroll_bt_nomal()
    {

        // Main buy/use button. Cash_Type rows go straight to CheckCash. Building, production,
        // decoration and heart rows pass through CheckCoin first. Snowglove rows end in a preview,
        // and other Type1 values do nothing.
        if(Util.IsLoging)
        {
            Util.Log("_____ Click - Type 1 _____ = " + PCsvData.Type1 +  "/ " + (CDefine.ShopRenewalTypeEnum)PCsvData.Type1);
            Util.Log("_____ Click - PayType _____ = " + PCsvData.PayType);
        }

        switch( PCsvData.Type1 )                       //! 분류(1)
        {
            //! 보물 상자
            case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
                CheckCash();
                break;
            //! 생산
            case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
            //! 건물
            case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
                // Outside the tutorial, CheckCoin returns true at once for these types when
                // PayType is not Cash and Type3 is not 5. In that case m_CoinState is not
                // consulted, and the lock check below does the gating.
                if( CheckCoin())
                {
                    // During the tutorial, only shop codes that TutorialMgr.IsBuy accepts reach
                    // Edit; other codes are ignored without a message.
                    if( Global.m_MyInfo.IsTutorial())
                    {
                        if( TutorialMgr.IsBuy(m_ShopCode) )
                            m_ui_shop_new.Edit( m_ShopCode );
                    }
                    else
                    {
                        if(Util.IsLoging)
                        {
                            Util.Log("Global.m_MyInfo.IsTutorial() == false");
                            Util.Log("PCsvData.PayType : " + PCsvData.PayType);
                        }

                        //! 캐시일경우
                        if(PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Cash)
                        {
                            CheckCash();
                        }
                        else if(PCsvData.Type3 == 5)
                        {
                            m_ui_shop_new.ShowPreview(true, PCsvData.ID);
                        }
                        else
                        {
                            // CheckcLockProcess re-tests the level, deco-point and table-cap
                            // limits against current values, not only against the overlay drawn at
                            // the last refresh.
                            if( CheckcLockProcess() )
                            {
                                m_ui_shop_new.Edit( m_ShopCode );
                            }
                        }
                    }
                }
                else
                {
                    if(PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Cash)
                    {
                        CheckCash();
                        return;
                    }
                }

              break;

            //! 글러브
            case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
                // Whichever way CheckShowglove returns, this click ends in exactly one
                // ShowPreview(true, ID) call. CheckShowglove makes that call itself before
                // returning true, and a false result triggers the call here.
                if( !CheckShowglove() )
                    m_ui_shop_new.ShowPreview(true, PCsvData.ID);

                break;
        }

    }

////////////////////////////////////////////////////////
/////  구매 관련 함수
////////////////////////////////////////////////////////

    ////
    /// @brief 구매 매니저
    ////
    private void BuyManager(bool _IsOk)
    {
        // Answer callback of the YesNo popups opened by BuyManagerMessage and CheckCash; a No
        // answer does nothing. Cash rows go to store billing with the shop code. Every other pay
        // type is bought by sending the shop code to the server.
        if(_IsOk)
        {
            if(PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Cash)
            {
                if( Util.IsLoging)
                {
                    Util.Log("BuyManager ItemCode : SelectPreViewID : " + m_ShopCode);
                    Util.Log("BuyManager ItemCode : " + PCsvData.CashItemCodeString );
                }

                BillingMgr.Billing( m_ShopCode );
            }
            else
            {
                // Only the shop ID is set on this packet, and nothing here changes the local
                // balance.
                PK_CM_BUY_DOLLAR_ITEM Pkt = new PK_CM_BUY_DOLLAR_ITEM();
                Pkt.iShopID = m_ShopCode;
                Pkt.Send();
            }
        }
    }
       
    /// <summary>
    /// Store result handler for Android. On success, the purchased product ID is mapped back to a
    /// shop table row by its cash item code, and that row's ID is sent to the server and passed to
    /// CheckkingDrateRelMgr.Set. It never reads m_ShopCode, so the result doesn't depend on which
    /// row this component shows. On failure it shows popup 70000182.
    /// </summary>
    private void OnPurchaseAndroid(bool bRet, PurchaseInfo pInfo)
    {
        Debug.Log("OnPurchaseAndroid: bRet : " + bRet);

        if (bRet)
        {
            PK_CM_BUY_DOLLAR_ITEM Pkt = new PK_CM_BUY_DOLLAR_ITEM();
            Pkt.iShopID = csvLoader.m_shop_renewal_attribute.GetData_byCashItemCode(pInfo.mItemId).ID;
            Pkt.Send();

            Debug.Log("iShopID : " + Pkt.iShopID);

            CheckkingDrateRelMgr.Set(Pkt.iShopID);
        }
        else
            MsgBox.Popup(70000182);
    }
       

    /// <summary>
    /// Store result handler for iOS. On success, the string argument is used as the payment key
    /// into the cash item table, and that entry's m_ShopCode becomes the packet's shop ID. The rest
    /// matches the Android handler, including the failure popup.
    /// </summary>
    private void OnPurchaseIOS(bool bRet, string strItemOrErrorMessage, string strReceipt)
    {
        Debug.Log("OnPurchaseIOS: bRet : " + bRet);
        Debug.Log("strItemOrErrorMessage : " + strItemOrErrorMessage);

        if (bRet)
        {
            PK_CM_BUY_DOLLAR_ITEM Pkt = new PK_CM_BUY_DOLLAR_ITEM();
            Pkt.iShopID = csvLoader.m_item_cash_attribute.GetDataPayment(strItemOrErrorMessage).m_ShopCode;
            Pkt.Send();

            Debug.Log("iShopID : " + Pkt.iShopID);

            CheckkingDrateRelMgr.Set(Pkt.iShopID);
        }
        else
            MsgBox.Popup(70000182);

        
    }
       


    ////
    /// @brief 구매 매니저
    ////
    private void BuyManagerMessage()
    {
        if(Util.IsLoging)
            Util.Log("BuyManagerMessage()");

        // Builds the yes/no confirmation text from string 70000059, filling its four slots with
        // item name, description, currency icon and price. For a PayType other than Coin, Candy or
        // Cash, ItemInfo stays empty and the popup opens with empty text.
        string ItemInfo = string.Empty;
        string StringFormat = string.Empty;

        //! 물어보는 텍스트 스트링 포맷.
        StringFormat = csvLoader.m_string_common.GetName( 70000059 );

        if(PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Coin)                       //! 코인
        {
            ItemInfo = string.Format(StringFormat, PCsvData.ItemName, PCsvData.Description,FIcon._CoinIcon(), PCsvData.Price);
        }
        else if(PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Candy)                //! 캔디
        {
            ItemInfo = string.Format(StringFormat, PCsvData.ItemName, PCsvData.Description,FIcon._CandyIcon(), PCsvData.Price );
        }
        else if(PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Cash)                  //! 캐시
        {
            ItemInfo = string.Format(StringFormat, PCsvData.ItemName, PCsvData.Description,FIcon._Cash(), PCsvData.Price );
        }

        // The popup's answer is delivered to BuyManager, which acts only on Yes.
        MsgBox.Popup(ItemInfo,ePopupStyle.YesNo, BuyManager);
    }

////////////////////////////////////////////////////////
/////  체크 관련 함수
////////////////////////////////////////////////////////

    ////
    /// @brief 마력의 가루 비용
    ////
    private int Get_MagicPowder_Cost()
    {
        // Cost starts at 15 and grows by 15 per recorded powder upgrade: 0 upgrades cost 15, and 2
        // upgrades cost 15*2+15 = 45. CoinProcess shows this cost instead of the table price for
        // magic-powder rows, and CheckCash uses it in the candy popup.
        return 15 * Global.m_MyInfo.byMaxPowder_UpgradeCount + 15;
    }

    ////
    /// @brief 캐시인지 체크합니다.
    ////
    private bool CheckCash()
    {
        // Routes cash-style purchases to a confirmation popup or another screen. It returns false
        // on every path, so its result tells callers nothing.
        if(Util.IsLoging)
            Util.Log("CheckCash() \n PCsvData.PayType : " + PCsvData.PayType + "\n PCsvData.Type1 : " + PCsvData.Type1 + "\n PCsvData.Type2 : " + PCsvData.Type2 + "\n PCsvData.Type3 : " + PCsvData.Type3);

        // Production rows paid in cash are confirmed directly. Everything else is dispatched on
        // the item_c table entry of the row's ItemID.
        if( PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Cash && PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Produce_Type)
        {
            BuyManagerMessage();
        }
        else
        {
            // The switch keys on the item_c entry of the row's ItemID, not on the shop row itself.
            // Item types without a case do nothing.
            switch(pcCsv.GetData(PCsvData.ItemID).Type)
            {
                 //! 매니저
                case (int)CDefine.ItemCTypeEnum.Manager_Profile:  //! 영입 전화
                    // If the player's current manager already has the Sage type, popup 70000075 is
                    // shown instead of a purchase prompt.
                    if( csvLoader.m_manager_attribute.GetData( Global.m_MyManagerInfo.GetManager_ID()).Type == (int)CDefine.ManagerTypeEnum.Sage)
                        MsgBox.Popup(70000075);
                    else
                        BuyManagerMessage();
                    break;

                //! 아이템
                case (int)CDefine.ItemCTypeEnum.Item_Fever_Time_Boat:           //! 열광보트
                case (int)CDefine.ItemCTypeEnum.Item_Fever_Time_FairyStone:     //! 요정석
                case (int)CDefine.ItemCTypeEnum.Item_Revive:                    //! 심장
                    BuyManagerMessage();
                    break;
                //! 캔디
                case (int)CDefine.ItemCTypeEnum.Item_Candy:                     //! 사탕
                    // Candy items reuse the confirmation format but show the computed magic-powder
                    // cost instead of PCsvData.Price. The answer still goes to BuyManager, which
                    // buys according to PayType.
                    string ItemInfo = csvLoader.m_string_common.GetName( 70000059 );
                    int money = Get_MagicPowder_Cost();

                    string msg = string.Format(ItemInfo, PCsvData.ItemName, PCsvData.Description,FIcon._CandyIcon(), money );
                    MsgBox.Popup(msg,ePopupStyle.YesNo, BuyManager);
                    break;

                case (int)CDefine.ItemCTypeEnum.Item_Offer1:
                        // This type opens the platform offer screen and starts no purchase here.
                        PhonePlugin.ShowOfferScreen();
                        break;
            }
        }

        return false;
    }

    ////
    /// @brief 무기 글러브인지 체크합니다.
    ////
    private bool CheckShowglove()
    {
        // For background, music and globe rows, opens the preview and returns true when the item
        // is equipped or found in the matching inventory list. Other Type2 values, and items that
        // are neither equipped nor owned, return false without any call.
        switch( PCsvData.Type2 )
        {
            //! 배경
            case (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type:
                //! 장착된 배경 ID = 현재 배경 ID .
                if( Global.m_MyInfo.GetBackImage() == PCsvData.ItemID )
                {
                    m_ui_shop_new.ShowPreview(true, PCsvData.ID);
                    return true;
                }

                // Linear scan of the background inventory; the first entry with the same item ID
                // ends the search.
                for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Img ); ++i)
                {
                    //! 글러브를 가지고 있으면..
                    if(  InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Img , i).m_iItemID == PCsvData.ItemID )
                    {
                        m_ui_shop_new.ShowPreview(true, PCsvData.ID);
                        return true;
                    }
                }
                break;

             //! 음악
            case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type:
                 //! 장착된 음악 ID = 현재 음악 ID .
                if( Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID )
                {
                    m_ui_shop_new.ShowPreview(true, PCsvData.ID);
                    return true;
                }

                for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Music ); ++i)
                {
                    //! 글러브를 가지고 있으면..
                    if(  InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Music , i).m_iItemID == PCsvData.ItemID )
                    {
                        m_ui_shop_new.ShowPreview(true, PCsvData.ID);
                        return true;
                    }
                }
                break;

            //! 구슬
            case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type:
                 //! 장착된 구슬 ID = 현재 구슬 ID .
                if( Global.m_MyInfo.GetGlobeID() == PCsvData.ItemID )
                {
                    m_ui_shop_new.ShowPreview(true, PCsvData.ID);
                    return true;
                }

                // Same equipped-then-owned test as the background case, run against the globe ID
                // and the globe inventory list.
                for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type ); ++i)
                {
                    //! 글러브를 가지고 있으면..
                    if(  InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type , i).m_iItemID == PCsvData.ItemID )
                    {
                        m_ui_shop_new.ShowPreview(true, PCsvData.ID);
                        return true;
                    }
                }
                break;
        }

        return false;
    }

    ////
    /// @brief 코인 체크
    ////
    private bool CheckCoin()
    {
        // Decides whether a click may proceed on price grounds, and shows the matching shortage
        // popup when it may not.
        if(Util.IsLoging)
            Util.Log("CheckCoin() : m_CoinState : " + m_CoinState );

        switch( PCsvData.Type1 )                       //! 분류(1)
        {
            case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
                // Outside the tutorial, non-cash rows of these types with Type3 other than 5
                // return true here without looking at m_CoinState. Tutorial rows, cash rows and
                // Type3 5 rows fall through to the state check.
                if(( !Global.m_MyInfo.IsTutorial()) && (PCsvData.PayType != (int)CDefine.ShopRenewalPayEnum.Cash) && ( PCsvData.Type3 != 5 ) )     //! 캐시가 아니면
                {
                    return true;
                }
                break;
        }

        // m_CoinState comes from the last CoinProcess run. For example, a 100-coin row with 80
        // coins at that time gives Coin_Shortage, popup 70000000 and false. Background and Cash
        // pay types never set a shortage, so they reach Enough and return true.
        switch(m_CoinState)
        {
           case CoinEnum.Candy_Shortage:
                MsgBox.Popup_NotEnough_Candy(0);
                break;
            case CoinEnum.Coin_Shortage:
                MsgBox.Popup(70000000);
                break;
            case CoinEnum.Enough:
                if(Util.IsLoging)
                    Util.Log("return true");
                return true;

           case CoinEnum.Heart_Shortage:
                MsgBox.Popup(70000224);
                break;
        }

        if(Util.IsLoging)
            Util.Log("return false");

        return false;
    }

    ////
    /// @brief 구입 매니저 ( 코인 계산 할 필요가 없을 경우)
    ////
    private void BuyProcess()
    {
        // Opens the editor for building, production, decoration and heart rows with no price or
        // lock check; in the tutorial, only codes that TutorialMgr.IsBuy accepts get through.
        // Other Type1 values do nothing.
        switch( PCsvData.Type1 )                       //! 분류(1)
        {
            //! 생산
            case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
                if( Global.m_MyInfo.IsTutorial())
                {
                    if( TutorialMgr.IsBuy(m_ShopCode) )
                        m_ui_shop_new.Edit( m_ShopCode );
                }
                else
                    m_ui_shop_new.Edit( m_ShopCode );

                break;
        }
    }


////////////////////////////////////////////////////////
/////  세팅관련 함수
////////////////////////////////////////////////////////


    ////
    /// @brief 버튼 세팅
    ////
    public void SetInvoke(Transform _pTransform)
    {
        // Collects every UIButtonMessage under the transform, inactive ones included because of
        // the true argument. Each is pointed at this GameObject, with the button object's own name
        // as the message. A button therefore reaches a handler only if its GameObject name exactly
        // matches a public method here, such as ui_shop_scroll_bt_nomal.
        Component[] ChildBtnList = _pTransform.GetComponentsInChildren(typeof(UIButtonMessage),true);

        foreach(Component CE in ChildBtnList)
        {
            UIButtonMessage bt = CE.GetComponent<UIButtonMessage>();

            // This overwrites any target or function name set on the button in the prefab.
            bt.target = gameObject;
            bt.functionName = CE.gameObject.name;
        }
    }

    ////
    /// @brief 프리뷰 팝업
    ////
    private bool PreviewPopUpProcess()
    {
        // Opens the main shop preview keyed by m_ShopCode and returns true for rows whose Type1 is
        // 3. All other rows return false with no effect.
        if(PCsvData.Type1 == 3)
        {
           UiMain.ShowShopPreview(true, m_ShopCode);
           return true;
        }
        
        return false;
    }

////////////////////////////////////////////////////////
/////  기타 함수
////////////////////////////////////////////////////////

    ////
    /// @brief 외부 : Setup
    ////
    public void Setup(GameObject _Obj, int _ShopCode)
    {
        // Entry point for a new row. The root object and shop code must be stored before assign
        // runs, because assign searches the root and loads the table row by code. m_CoinState is
        // reset to Enough here, so until a Reassign runs CoinProcess, clicks see the row as
        // affordable.
        m_GameObject = _Obj;
        m_ShopCode = _ShopCode;

        // GameObject.Find searches active objects by name. If the shop window isn't found,
        // m_ui_shop_new keeps its previous value.
        GameObject pObj = GameObject.Find( "ui_shop_new");
        if(pObj != null)
            m_ui_shop_new = pObj.GetComponent<C_ui_shop_new>();


        m_CoinState = CoinEnum.Enough;

        assign();
    }

    ////
    /// @brief 미리보기 버튼 추가.
    ////
    private void Add_Preview_Item( GameObject _GO)
    {
        // Creates the preview button under the given object at most once per component; later
        // calls keep the existing button. Its label comes from string 70000610.
        if(m_GO_ui_shop_scroll_bt_preview == null )
        {
            m_GO_ui_shop_scroll_bt_preview = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_preview", _GO.transform,true);
            Util.Initialize_text(m_GO_ui_shop_scroll_bt_preview, "ui_shop_scroll_txt_preview",70000610);
        }
    }

    ////
    /// @brief 할당
    ////
    private void assign()
    {
        // Each child found by name here is used without a null check, so the row prefab has to
        // contain all of these children.
        m_ui_icon_new = Util.FindChild(m_GameObject, "ui_icon_new").GetComponent<UISprite>();
        m_ui_shop_scroll_con_noBuy = Util.FindChild(m_GameObject, "ui_shop_scroll_con_noBuy").GetComponent<UISprite>();
        m_ui_shop_scroll_img_lock = Util.FindChild(m_GameObject, "ui_shop_scroll_img_lock").GetComponent<UISprite>();
        m_ui_shop_scroll_txt_coin = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_coin").GetComponent<UILabel>();
        m_ui_shop_scroll_txt_data = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_data").GetComponent<UILabel>();
        m_ui_shop_scroll_txt_state = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_state").GetComponent<UILabel>();
        m_ui_shop_scroll_txt_rock = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_rock").GetComponent<UILabel>();
        m_ui_shop_scroll_txt_title = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_title").GetComponent<UILabel>();
        m_ui_shop_scroll_img_obj = Util.FindChild(m_GameObject, "ui_shop_scroll_img_obj");

        // The table row must be loaded here, before the creation steps below read Type1, Type2,
        // Type3 or UI_Route.
        PCsvData = pCsv.GetData( m_ShopCode );

        // The icon is a prefab named by the row's UI_Route, placed under the image anchor.
        // IconProcess later only swaps its sprite name.
        m_Icon_img_obj = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", PCsvData.UI_Route, m_ui_shop_scroll_img_obj.transform,false).GetComponent<UISprite>();

        bool IsAddInven = false;

        //! 구슬 윈도우.
        if( PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type )
        {
            // Snowglove rows always get an inventory button, created only once thanks to the null
            // check. LockProcess hides it, and InvenProcess shows it again when the item is owned.
            if(m_GO_ui_shop_scroll_bt_goInven == null )
            {
                m_GO_ui_shop_scroll_bt_goInven = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_goInven", m_GameObject.transform,true);
            
                Util.Initialize_text(m_GO_ui_shop_scroll_bt_goInven, "ui_shop_scroll_txt_goInven",70000687);
            }

            // Only globe and background rows get a preview button; music and expansion rows never
            // do.
            if( PCsvData.Type2 == (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type  || PCsvData.Type2 == (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type )
            {
                IsAddInven = true;
            }

        }
        else if(PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Miffy_Type && PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Skin)    //! 미구현 타일
        {
            if(m_GO_ui_shop_scroll_bt_goInven == null )
            {
                m_GO_ui_shop_scroll_bt_goInven = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_goInven", m_GameObject.transform,true);
            
                Util.Initialize_text(m_GO_ui_shop_scroll_bt_goInven, "ui_shop_scroll_txt_goInven",70000687);
            }

             // Re-reads the same row by m_ShopCode to get the ItemID. The globe/background subtype
             // is then taken from the item_sg table, as ui_shop_scroll_bt_preview does.
             int ItemCode = csvLoader.m_shop_renewal_attribute.GetData(m_ShopCode).ItemID;

             D_item_sg_attribute._Data ItemSgCsv = csvLoader.m_item_sg_attribute.GetData( ItemCode );

             if( ItemSgCsv.Type == (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type ||  ItemSgCsv.Type == (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type )
             {
                IsAddInven = true;
             }
        }

        // The preview button is created after the inventory button, and both sit under the row
        // root.
        if( IsAddInven)
            Add_Preview_Item( m_GameObject );


        //! 가이드 화살표
        if( pGuideObj == null )
        {
            // The guide arrow is created once and raised to local y = 74 over the row.
            // Reassign(int) later hides or shows it.
            pGuideObj = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_common_img_guideArrow", m_GameObject.transform );
            Vector3 pos = new Vector3();
            pos = pGuideObj.transform.localPosition;

            pos.y = 74;

            pGuideObj.transform.localPosition = pos;
        }

    }

    ////
    /// @brief 재할당, Bilboard 또는 Show_UI 작업 안함
    ////
    public void Reassign(int ShopCode)
    {
        // Rebinds an existing row to another shop code and refreshes it. When the code is
        // unchanged, the cached PCsvData is reused. The icon and buttons made by assign are reused
        // as they are.
        if(m_ShopCode != ShopCode)
        {
            m_ShopCode = ShopCode;

            PCsvData = pCsv.GetData( ShopCode );
        }

        // The arrow starts hidden. Outside the tutorial, it is shown if any of the five quest
        // holders below has a quest in progress whose guide type is the UI arrow and whose mission
        // ID equals this row's ItemID. The checks are independent, so one match is enough.
        ObjLoader.SetLayer_Not_Render( pGuideObj );

        if(!Global.m_MyInfo.IsTutorial())
        {
            if( QuestMgr.m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
            {
                // Csv is the quest table entry for this holder's current quest ID; the same rule
                // repeats for each holder below.
                D_quest_attribute._Data Csv = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Sage.GetHaveQuestID());

                if(Csv.Guide_Type == (int)CDefine.QuestGuideTypeEnum.Quest_UI_Arrow )
                {
                    if( Csv.Misson_ID == PCsvData.ItemID )
                    {
                        ObjLoader.SetLayer_UI( pGuideObj );
                    }
                }
            }
            if( QuestMgr.m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
            {
                D_quest_attribute._Data Csv = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Thyme.GetHaveQuestID());

                if(Csv.Guide_Type == (int)CDefine.QuestGuideTypeEnum.Quest_UI_Arrow )
                {
                    if( Csv.Misson_ID == PCsvData.ItemID )
                    {
                        ObjLoader.SetLayer_UI( pGuideObj );
                    }
                }
            }

            if( QuestMgr.m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
            {
                D_quest_attribute._Data Csv = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Chamo.GetHaveQuestID());

                if(Csv.Guide_Type == (int)CDefine.QuestGuideTypeEnum.Quest_UI_Arrow )
                {
                    if( Csv.Misson_ID == PCsvData.ItemID )
                    {
                        ObjLoader.SetLayer_UI( pGuideObj );
                    }
                }
            }

            if( QuestMgr.m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
            {
                D_quest_attribute._Data Csv = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Darje.GetHaveQuestID());

                if(Csv.Guide_Type == (int)CDefine.QuestGuideTypeEnum.Quest_UI_Arrow )
                {
                    if( Csv.Misson_ID == PCsvData.ItemID )
                    {
                        ObjLoader.SetLayer_UI( pGuideObj );
                    }
                }
            }

            if( QuestMgr.m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
            {
                D_quest_attribute._Data Csv = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Mate.GetHaveQuestID());

                if(Csv.Guide_Type == (int)CDefine.QuestGuideTypeEnum.Quest_UI_Arrow )
                {
                    if( Csv.Misson_ID == PCsvData.ItemID )
                    {
                        ObjLoader.SetLayer_UI( pGuideObj );
                    }
                }
            }
        }
        
        // The refresh order matters. LockProcess clears and sets m_IsLock and then calls
        // InvenProcess, which reads it. CoinProcess sets the m_CoinState that the next click
        // reads.
        SmallIconProcess();                     //! 아이템 아이콘 작업
        LockProcess();                          //! 무기, 배경만 되는 아이템 ( 장착중, 소유중, 미소유), 타일도 포함됨
        NameProcess();                          //! 이름
        InfoProcess();                          //! 설명
        CoinProcess();                          //! 금액
        IconProcess();                          //! 아이콘
    }

    ////
    /// @brief 다시 Reassign ( 구매 목록 때문에 )
    ////
    public void Reassign()
    {
        // Same refresh steps as Reassign(int), but without reloading PCsvData or re-evaluating the
        // guide arrow.
        SmallIconProcess();                     //! 아이템 아이콘 작업
        LockProcess();                          //! 무기, 배경만 되는 아이템 ( 장착중, 소유중, 미소유), 타일도 포함됨
        NameProcess();                          //! 이름
        InfoProcess();                          //! 설명
        CoinProcess();                          //! 금액
        IconProcess();                          //! 아이콘
    }

    ////
    /// @brief 아이콘
    ////
    private void IconProcess()
    {
        // m_Icon_img_obj exists only after assign. MakePixelPerfect resizes the sprite to its
        // native pixel size after the name change.
        m_Icon_img_obj.spriteName = PCsvData.UI_Icon_Name;
        m_Icon_img_obj.MakePixelPerfect();
    }

    ////
    /// @brief 금액
    ////
    private void CoinProcess()
    {
        // Writes the price label and recomputes m_CoinState from scratch. It starts at Enough and
        // drops to a shortage only when the price exceeds the current balance of that currency, so
        // equal amounts count as affordable: price 100 with exactly 100 coins stays Enough.
        m_CoinState = CoinEnum.Enough;

        switch(PCsvData.PayType)
        {
            //! 배경
            case(int)CDefine.ShopRenewalPayEnum.Background:
                // The background pay type shows the fixed string 70000160 and no amount.
                m_ui_shop_scroll_txt_coin.text = csvLoader.m_string_common.GetName( 70000160 );
              break;

            //! 코인
            case (int)CDefine.ShopRenewalPayEnum.Coin:
                if( PCsvData.Price > Global.m_MyInfo.GetCoin() )
                {
                    m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000252 ), PCsvData.Price );
                    m_CoinState = CoinEnum.Coin_Shortage;
                }
                else
                {
                    m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000251 ), PCsvData.Price );
                }
                break;
            case (int)CDefine.ShopRenewalPayEnum.Candy:
                // Magic-powder rows show the computed cost, not the table price. With two upgrades
                // the label shows 45, and the row is short of candy only if the player holds fewer
                // than 45.
                if(PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Cash_Type && PCsvData.Type2 == (int)CDefine.ShopRenewalCashTypeEnum.Magic_Buy_Type && PCsvData.Type3 == (int)CDefine.ShopRenewalTreasurePaybackTypeEnum.Treasure_GetItem )
                {
                    //! 마력의가루설정
                    int Cost = Get_MagicPowder_Cost();

                    if(Cost > Global.m_MyInfo.GetCandy() )
                    {
                        m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000254 ), Cost );
                        m_CoinState = CoinEnum.Candy_Shortage;
                    }
                    else
                    {
                        m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000253 ), Cost );
                    }
                }
                else
                {
                    // Ordinary candy rows compare the table price with the candy balance.
                    if( PCsvData.Price > Global.m_MyInfo.GetCandy() )
                    {
                        m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000254 ), PCsvData.Price );
                        m_CoinState = CoinEnum.Candy_Shortage;
                    }
                    else
                    {
                        m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000253 ), PCsvData.Price );
                    }
                }
                break;
             case (int)CDefine.ShopRenewalPayEnum.Cash:
                // Cash prices are shown as the cash icon followed by the raw price, and they never
                // mark a shortage.
                m_ui_shop_scroll_txt_coin.text = FIcon._Cash() + PCsvData.Price;
                break;
            case (int)CDefine.ShopRenewalPayEnum.Heart:
                 if( PCsvData.Price > Global.m_MyInfo.GetHeartPoint() )
                {
                    m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000256 ), PCsvData.Price );
                    m_CoinState = CoinEnum.Heart_Shortage;
                }
                else
                {
                    m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName( 70000255 ), PCsvData.Price );
                }
                break;
        }
    }

    ////
    /// @brief 설명
    ////
    private void InfoProcess()
    {
        // Builds the description text from Type1, Type2 and Type3, then writes it to one of two
        // labels chosen by m_DynamicFont.
        int BuildingCount_A = 0;
        int BuildingMaxCount_A = 0;

        string _Show_Info_String = string.Empty;
        string _AllTable_String = string.Empty;
        string _StringFormat = string.Empty;
        string _Result_String = string.Empty;

        switch( PCsvData.Type1 )                       //! 분류(1)
        {
            //! 건물
            case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
            case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
                switch( PCsvData.Type3 )
                {
                    //! 집 짓기
                    case (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Mount:
                        // Floor rows show the current floor count against the floor limit for the
                        // player's level through format 70000249, for example 3 against 5. The
                        // trailing spaces and newline become part of the text.
                        BuildingCount_A = BuildingMgr.GetCountOf( eDbType.Floor );
                        BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Floor_Count( Global.m_MyInfo.GetLevel() );
                        _StringFormat = csvLoader.m_string_common.GetName( 70000249 );
                        _Show_Info_String = string.Format(_StringFormat, BuildingCount_A, BuildingMaxCount_A );
                        _AllTable_String += _Show_Info_String +"  \n   ";

                        _Result_String = _AllTable_String;
                        break;

                    //! 자판기
                    case (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Machine:
                        _Result_String += PCsvData.Description;
                        break;

                    //! 마케팅/자판기
                    case (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Marketing:
                        _Result_String += PCsvData.Description;
                        break;

                    //! 생산
                    case (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Production:
                        // Production rows show harvest coin, harvest experience and the harvest
                        // time, as text from Global.Get_RemainTimeString_ByPercent, through format
                        // 70000091.
                        _StringFormat = csvLoader.m_string_common.GetName( 70000091 );                  //! 포맷
                        _Result_String = string.Format(_StringFormat, PCsvData.Harvest_Get_Coin,PCsvData.Harvest_Get_Exp, Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time,true));
                        break;

                    //! 지형
                    case (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Mount:
                        // Non-cash ground purchases show owned basic tables against the
                        // purchasable limit for the current level, wrapped in extra spaces and
                        // newlines. Cash ones show the plain description.
                        if( PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Cash)
                        {
                            _Result_String = PCsvData.Description;
                        }
                        else
                        {
                             BuildingCount_A = BuildingMgr.GetCountOf_BasicTable();                 //! 구마 갯수
                             BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Mepa_Count( Global.m_MyInfo.GetLevel() );         //! 현재 최대 가능 구매 구마 갯수
                             _StringFormat = " \n  " + csvLoader.m_string_common.GetName( 70000249 ) + "  \n   ";                  //! 포맷
                             _Result_String = string.Format(_StringFormat, BuildingCount_A, BuildingMaxCount_A );
                        }
                        break;

                    //! 타일 보유 현황
                    case (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Skin:
                        _Result_String = PCsvData.Description;
                        break;
                }
                break;

            //! 생산
            case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
                // Production table rows that buy a table use the same count text without the
                // leading newline. Every other production row shows the harvest text.
                if( PCsvData.Type2 == (int)CDefine.ShopRenewalProduceTypeEnum.Table_Type )
                {
                    if( PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Mount)
                    {
                        if( PCsvData.PayType == (int)CDefine.ShopRenewalPayEnum.Cash)
                        {
                            _Result_String = PCsvData.Description;
                        }
                        else
                        {
                            BuildingCount_A = BuildingMgr.GetCountOf_BasicTable();                 //! 구마 갯수
                            BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Mepa_Count( Global.m_MyInfo.GetLevel() );         //! 현재 최대 가능 구매 구마 갯수
                            _StringFormat = csvLoader.m_string_common.GetName( 70000249 ) + "  \n   ";
                            _Result_String = string.Format(_StringFormat, BuildingCount_A, BuildingMaxCount_A );
                        }
                    }
                    else
                    {
                        _StringFormat = csvLoader.m_string_common.GetName( 70000091 );                  //! 포맷
                        _Result_String = string.Format(_StringFormat, PCsvData.Harvest_Get_Coin,PCsvData.Harvest_Get_Exp, Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time,true));
                    }
                }
                else
                {
                    _StringFormat = csvLoader.m_string_common.GetName( 70000091 );                  //! 포맷
                    _Result_String = string.Format(_StringFormat, PCsvData.Harvest_Get_Coin,PCsvData.Harvest_Get_Exp, Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time,true));
                }
                break;

            //! 섬
            case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
                // Decoration floor rows get the same floor-count text as the building floor case;
                // all other decoration rows show the description.
                if( PCsvData.Type2 == (int)CDefine.ShopRenewalDecoration_TypeEnum.Floor_WallType && PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Mount )
                {
                    BuildingCount_A = BuildingMgr.GetCountOf( eDbType.Floor );
                    BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Floor_Count( Global.m_MyInfo.GetLevel() );
                    _StringFormat = csvLoader.m_string_common.GetName( 70000249 );
                    _Show_Info_String = string.Format(_StringFormat, BuildingCount_A, BuildingMaxCount_A );
                    _AllTable_String += _Show_Info_String +"  \n   ";

                    _Result_String = _AllTable_String;
                }
                else
                {
                    _Result_String += PCsvData.Description;
                }
                break;

            //! 무기글러브, 보물 상자
            case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:   
            case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
             _Result_String = PCsvData.Description;
                break;

        }


        // An m_DynamicFont of 1 uses the data label, and any other value uses the state label.
        // Exactly one of the two is shown afterwards. A type combination not handled above writes
        // an empty string.
        if(PCsvData.m_DynamicFont == 1)
        {
            m_ui_shop_scroll_txt_data.text = _Result_String;
            ObjLoader.Show_UI(m_ui_shop_scroll_txt_data.gameObject,true);
            ObjLoader.Show_UI(m_ui_shop_scroll_txt_state.gameObject,false);
        }
        else
        {
            m_ui_shop_scroll_txt_state.text = _Result_String;

            ObjLoader.Show_UI(m_ui_shop_scroll_txt_data.gameObject,false);
            ObjLoader.Show_UI(m_ui_shop_scroll_txt_state.gameObject,true);
        }

    }

    ////
    /// @brief 이름
    ////
    private void NameProcess()
    {
        m_ui_shop_scroll_txt_title.text = PCsvData.ItemName;
    }
    
    ////
    /// @brief 락걸린 상태.
    ////
    private void ShowLockImage( bool IsShow , string LockString )
    {
        // Shows or hides the full lock overlay (background, lock icon and text) and records the
        // state in m_IsLock. The preview button is hidden while locked and shown otherwise. The
        // text changes only when locking, so an unlocked row keeps its old text in the hidden
        // label.
        m_IsLock = IsShow;

        if(IsShow)
        {
            ObjLoader.SetLayer_UI(m_ui_shop_scroll_con_noBuy.gameObject);
            ObjLoader.SetLayer_UI(m_ui_shop_scroll_img_lock.gameObject);
            ObjLoader.SetLayer_UI(m_ui_shop_scroll_txt_rock.gameObject);

            //! 미리보기 버튼 다운
            ObjLoader.SetLayer_Not_Render(m_GO_ui_shop_scroll_bt_preview);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_ui_shop_scroll_con_noBuy.gameObject);
            ObjLoader.SetLayer_Not_Render(m_ui_shop_scroll_img_lock.gameObject);
            ObjLoader.SetLayer_Not_Render(m_ui_shop_scroll_txt_rock.gameObject);

            //! 미리보기 버튼 보이기
            ObjLoader.SetLayer_UI(m_GO_ui_shop_scroll_bt_preview);
        }

        if(IsShow)
            m_ui_shop_scroll_txt_rock.text = LockString;
    }

    ////
    /// @brief 글러브 장착.
    ////
    private void ShowLockImage_Equip(bool IsShow , string LockString)
    {
        // Works like ShowLockImage, except that the lock icon is always hidden, so owned items get
        // the overlay and text without the lock symbol.
        m_IsLock = IsShow;

        if(IsShow)
        {
            ObjLoader.SetLayer_UI(m_ui_shop_scroll_con_noBuy.gameObject);
            ObjLoader.SetLayer_UI(m_ui_shop_scroll_txt_rock.gameObject);

            //! 미리보기 버튼 다운
            ObjLoader.SetLayer_Not_Render(m_GO_ui_shop_scroll_bt_preview);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_ui_shop_scroll_con_noBuy.gameObject);
            ObjLoader.SetLayer_Not_Render(m_ui_shop_scroll_txt_rock.gameObject);

            //! 미리보기 버튼 보이기
            ObjLoader.SetLayer_UI(m_GO_ui_shop_scroll_bt_preview);
        }

        // The lock icon is hidden whether IsShow is true or false.
        ObjLoader.SetLayer_Not_Render(m_ui_shop_scroll_img_lock.gameObject);

        if(IsShow)
            m_ui_shop_scroll_txt_rock.text = LockString;
    }

    ////
    /// @brief 가지고 있을 경우( 인벤보기 기능 )
    ////
    private void ShowInventory(bool IsShow, string _string )
    {
        // Called with true when the item is owned but not equipped. It shows the inventory button,
        // hides the preview button, and locks the row with text but no lock icon.
        if(Util.IsLoging)
            Util.Log("ShowInventory : " + IsShow );

        if(IsShow)
            ObjLoader.SetLayer_UI(m_GO_ui_shop_scroll_bt_goInven);
        else
            ObjLoader.SetLayer_Not_Render(m_GO_ui_shop_scroll_bt_goInven);

        bool opposition = !IsShow;

        // The preview button is toggled here through Show_UI and again in ShowLockImage_Equip
        // through its render layer; both leave it hidden when IsShow is true.
        ObjLoader.Show_UI(m_GO_ui_shop_scroll_bt_preview, opposition );

        ShowLockImage_Equip(IsShow,_string);
    }

    ////
    /// @brief 가능 레벨 체크
    ////
    private int GetPossibleLevel()
    {
        // Finds the lowest level, starting at the player's current one, whose Buy_Table_Count
        // exceeds the owned basic tables. For example, with 4 tables at level 3, if level 3 allows
        // 4 and level 4 allows 5, it returns 4. It returns -1 when no level in range allows more,
        // and LockProcess then formats that -1 into its text.
        int Count = BuildingMgr.GetCountOf_BasicTable();                 //! 구마 갯수

        // The loop bound is the entry count of m_mapStr, and GetData is called with the level
        // number itself as the key.
        for( int i = Global.m_MyInfo.GetLevel(); i < csvLoader.m_maxGrade.m_mapStr.Count; ++i )         //! 현재 최대 가능 구매 구마 갯수
        {
            if( Count < csvLoader.m_maxGrade.GetData(i).Buy_Table_Count )
            {
                return i;
            }
        }

        return -1;
    }

     ////
    /// @brief 락 체크 - 상품이 잠겼는가? - 비용 체크하기전 (리턴이 false면 잠김)
    ////
    private bool CheckcLockProcess()
    {
        // Returns false when the row's level or deco-point requirement is above the player's
        // value, or when a non-cash basic-table purchase is already at the limit for the current
        // level; otherwise it returns true. It makes the same decisions as LockProcess without
        // touching the UI.
        if(PCsvData.Buy_Limit_Type == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_Level && PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel() &&  PCsvData.Buy_Limit_Type_A == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_DecoPoint && PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint() )
        {
            return false;
        }
        else if(PCsvData.Buy_Limit_Type == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_Level && PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel() )
        {
            return false;
        }
        else if(PCsvData.Buy_Limit_Type_A == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_DecoPoint && PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint() )
        {
            return false;
        }
        else
        {
            // With both requirements met, only non-cash basic-table purchases can still lock:
            // building or heart rows with Type3 Building_Buy_Mount, and production table rows with
            // that same Type3.
            switch(PCsvData.Type1)
            {
                case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
                case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
                    if(PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Mount )
                    {
                        if(PCsvData.PayType != (int)CDefine.ShopRenewalPayEnum.Cash)
                        {
                            int BuildingCount_A = BuildingMgr.GetCountOf_BasicTable();                 //! 구마 갯수
                            int BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Mepa_Count( Global.m_MyInfo.GetLevel() );         //! 현재 최대 가능 구매 구마 갯수

                            // The cap test is an equality: 5 owned tables against a limit of 5
                            // locks the row.
                            if(BuildingCount_A == BuildingMaxCount_A)                           
                            {
                                return false;
                            }
                        }
                    }
                    break;

                //! 구마
                case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
                    if(PCsvData.Type2 == (int)CDefine.ShopRenewalProduceTypeEnum.Table_Type && PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Mount)
                    {
                        if(PCsvData.PayType != (int)CDefine.ShopRenewalPayEnum.Cash)
                        {
                            int BuildingCount_A = BuildingMgr.GetCountOf_BasicTable();                 //! 구마 갯수
                            int BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Mepa_Count( Global.m_MyInfo.GetLevel() );         //! 현재 최대 가능 구매 구마 갯수

                            if(BuildingCount_A == BuildingMaxCount_A)
                            {
                                return false;
                            }
                        }
                    }
                    break;
            }
        }

        return true;
    }

    ////
    /// @brief 락 체크
    ////
    private void LockProcess()
    {
        // Resets the lock overlay and hides the inventory button. It then locks the row for an
        // unmet level or deco-point requirement or a full table limit, and finally lets
        // InvenProcess apply the equip and ownership locks. This order matters because
        // InvenProcess's expansion check reads the m_IsLock set here.
        string _ShowInfoString = string.Empty;

        ShowLockImage(false, string.Empty);         //! 락 끄기.

        if(m_GO_ui_shop_scroll_bt_goInven != null)
        {
            // Null when assign created no inventory button for this row type.
            ObjLoader.SetLayer_Not_Render(m_GO_ui_shop_scroll_bt_goInven);
        }

        // When both requirements are unmet, both messages are joined with a newline: the level
        // text from 70000173 above the deco-point text from 70000229.
        if(PCsvData.Buy_Limit_Type == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_Level && PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel() &&  PCsvData.Buy_Limit_Type_A == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_DecoPoint && PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint() )
        {
            _ShowInfoString = string.Format(csvLoader.m_string_common.GetName( 70000173 ), PCsvData.Buy_Limit_Value );

            string _ShowInfoString_DecoPoint = string.Format(csvLoader.m_string_common.GetName( 70000229 ), PCsvData.Buy_Limit_Value_A );
            ShowLockImage(true, string.Format("{0}\n{1}",_ShowInfoString,_ShowInfoString_DecoPoint ) );
        }
        else if(PCsvData.Buy_Limit_Type == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_Level && PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel() )
        {
            _ShowInfoString = string.Format(csvLoader.m_string_common.GetName( 70000173 ), PCsvData.Buy_Limit_Value );
            ShowLockImage(true, _ShowInfoString);
        }
        else if(PCsvData.Buy_Limit_Type_A == (int)CDefine.ShopRenewalBuyLimitTypeEnum.Limit_DecoPoint && PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint() )
        {
            string _ShowInfoString_DecoPoint = string.Format(csvLoader.m_string_common.GetName( 70000229 ), PCsvData.Buy_Limit_Value_A );
            ShowLockImage(true, _ShowInfoString_DecoPoint);
        }
        else
        {
            switch(PCsvData.Type1)
            {
                case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
                case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
                    if(PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Mount )
                    {
                        if(PCsvData.PayType != (int)CDefine.ShopRenewalPayEnum.Cash)
                        {
                            int BuildingCount_A = BuildingMgr.GetCountOf_BasicTable();                 //! 구마 갯수
                            int BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Mepa_Count( Global.m_MyInfo.GetLevel() );         //! 현재 최대 가능 구매 구마 갯수

                            // At the table cap, the text names the next level that allows another
                            // table, as given by GetPossibleLevel.
                            if(BuildingCount_A == BuildingMaxCount_A)                           
                            {
                                //! 레벨 올리기 텍스트*
                                _ShowInfoString = string.Format(csvLoader.m_string_common.GetName( 70000173 ), GetPossibleLevel() );
                                ShowLockImage(true, _ShowInfoString);
                            }
                        }
                    }
                    break;

                //! 구마
                case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
                    if(PCsvData.Type2 == (int)CDefine.ShopRenewalProduceTypeEnum.Table_Type && PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Mount)
                    {
                        if(PCsvData.PayType != (int)CDefine.ShopRenewalPayEnum.Cash)
                        {
                            int BuildingCount_A = BuildingMgr.GetCountOf_BasicTable();                 //! 구마 갯수
                            int BuildingMaxCount_A = csvLoader.m_maxGrade.GetBuy_Mepa_Count( Global.m_MyInfo.GetLevel() );         //! 현재 최대 가능 구매 구마 갯수

                            if(BuildingCount_A == BuildingMaxCount_A)
                            {
                                //! 레벨 올리기 텍스트*
                                _ShowInfoString = string.Format(csvLoader.m_string_common.GetName( 70000173 ), GetPossibleLevel() );
                                ShowLockImage(true, _ShowInfoString);
                            }
                        }
                    }
                    break;
            }
        }

        //! 인벤버튼 처리.
        InvenProcess();
    }

    ////
    /// @brief 글러브 잠금 걸기.
    ////
    private void ShowLockImage_byEquip( string _String )
    {
        // Locks the row for an equipped item: the overlay and text come on, and the lock icon and
        // preview button go off. Unlike ShowInventory, it does not show the inventory button.
        m_IsLock = true;

        ObjLoader.SetLayer_UI(m_ui_shop_scroll_con_noBuy.gameObject);
        ObjLoader.SetLayer_Not_Render(m_ui_shop_scroll_img_lock.gameObject);
        ObjLoader.SetLayer_UI(m_ui_shop_scroll_txt_rock.gameObject);

        //! 미리보기 버튼 다운
        ObjLoader.SetLayer_Not_Render(m_GO_ui_shop_scroll_bt_preview);

        m_ui_shop_scroll_txt_rock.text = _String;

    }

    ////
    /// @brief 이미 장착한것 & 보유중
    ////
    private void InvenProcess()
    {
        // Applies locks that depend on what the player owns. It covers building skin rows, whose
        // subtype comes from the item_sg table, and snowglove rows, whose subtype comes from
        // Type2. Equipped items get the equip lock and owned ones get ShowInventory. Globe
        // expansions are checked only if no earlier lock is set. Unowned items stay as LockProcess
        // left them.
        if (PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Miffy_Type)
        {
            if (PCsvData.Type3 == (int)CDefine.ShopRenewalBuildingTypeEnum.Building_Buy_Skin)
            {
                D_item_sg_attribute._Data CsvD = csvLoader.m_item_sg_attribute.GetData(PCsvData.ItemID);
                switch (CsvD.Type)
                {
                    case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type:
                        //! 구슬 락걸기
                        if (!m_IsLock)
                        {
                            // A GetNextGlobeExpand result of 1 unlocks the row, 2 and 3 lock it
                            // with different strings, and any other value leaves it unchanged.
                            int NextGlobe = Global.m_MyInfo.GetNextGlobeExpand( PCsvData.ItemID );

                            if (NextGlobe == 1)         //! 구매 가능
                            {
                                ShowLockImage(false, string.Empty);
                            }
                            //! 확장 구슬로 가져야 하는 경우
                            else if (NextGlobe == 2)
                            {
                                ShowLockImage(true, csvLoader.m_string_common.GetName( 70000269 ));
                            }
                            else if (NextGlobe == 3)
                            {
                                ShowLockImage(true, csvLoader.m_string_common.GetName( 70000268 ));
                            }
                        }
                        break;

                    //! 배경
                    case (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type:
                        if(Global.m_MyInfo.GetBackImage() == PCsvData.ItemID )
                        {
                            // The equipped item gets string 70000011; an owned but unequipped item
                            // gets 70000199 through ShowInventory.
                            ShowLockImage_byEquip(csvLoader.m_string_common.GetName( 70000011 ));
                        }
                        else
                        {
                            // The scan does not stop at a match, so each matching inventory entry
                            // repeats the same ShowInventory call.
                            for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Img); ++i)
                            {
                                if(InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Img , i).m_iItemID == PCsvData.ItemID )
                                {
                                    ShowInventory(true, csvLoader.m_string_common.GetName( 70000199 ));
                                }
                            }
                        }
                        break;

                    //! 음악
                    case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type:
                        if(Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID )
                        {
                            ShowLockImage_byEquip(csvLoader.m_string_common.GetName( 70000011 ));
                        }
                        else
                        {
                            for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Music); ++i)
                            {
                                if(InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Music , i).m_iItemID == PCsvData.ItemID )
                                {
                                    ShowInventory(true, csvLoader.m_string_common.GetName( 70000199 ));
                                }
                            }
                        }
                        break;

                    //! 구슬
                    case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type:

                        if(Util.IsLoging)
                            Util.Log("CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type");

                        if(Global.m_MyInfo.GetGlobeID() == PCsvData.ItemID )           
                        {
                            if(Util.IsLoging)
                            {
                                Util.Log("적용");
                                Util.Log("Global.m_MyInfo.GetGlobeID() : " + Global.m_MyInfo.GetGlobeID() );
                                Util.Log("PCsvData.ItemID : " + PCsvData.ItemID );
                            }

                            ShowLockImage_byEquip(csvLoader.m_string_common.GetName( 70000011 ));
                        }
                        else
                        {
                            for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type); ++i)
                            {
                                if(InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type , i).m_iItemID == PCsvData.ItemID )
                                {
                                    if(Util.IsLoging)
                                    {
                                        Util.Log("구매완료");
                                        Util.Log("Inven : " + InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type , i).m_iItemID );
                                        Util.Log("PCsvData.ItemID : " + PCsvData.ItemID );
                                    }

                                    ShowInventory(true, csvLoader.m_string_common.GetName( 70000199 ));
                                }
                            }
                        }
                        break;
                }
            }
        }
        else if( PCsvData.Type1 == (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type)
        {
            // Same rules as the skin branch above, keyed by the shop row's Type2 instead of the
            // item_sg Type.
            switch( PCsvData.Type2 )
            {
                case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type:
                    //! 구슬 락걸기
                    if (!m_IsLock)
                    {
                        int NextGlobe = Global.m_MyInfo.GetNextGlobeExpand( PCsvData.ItemID );

                        if (NextGlobe == 1)         //! 구매 가능
                        {
                            ShowLockImage(false, string.Empty);
                        }
                        //! 확장 구슬로 가져야 하는 경우
                        else if (NextGlobe == 2)
                        {
                            ShowLockImage(true, csvLoader.m_string_common.GetName( 70000269 ));
                        }
                        else if (NextGlobe == 3)
                        {
                            ShowLockImage(true, csvLoader.m_string_common.GetName( 70000268 ));
                        }
                    }
                    break;

                //! 배경
                case (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type:
                    if(Global.m_MyInfo.GetBackImage() == PCsvData.ItemID )
                    {
                        ShowLockImage_byEquip(csvLoader.m_string_common.GetName( 70000011 ));
                    }
                    else
                    {
                        for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Img); ++i)
                        {
                            if(InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Img , i).m_iItemID == PCsvData.ItemID )
                            {
                                ShowInventory(true, csvLoader.m_string_common.GetName( 70000199 ));
                            }
                        }
                    }
                    break;

                //! 음악
                case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type:
                    if(Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID )
                    {
                        ShowLockImage_byEquip(csvLoader.m_string_common.GetName( 70000011 ));
                    }
                    else
                    {
                        for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Music); ++i)
                        {
                            if(InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Background_Music , i).m_iItemID == PCsvData.ItemID )
                            {
                                ShowInventory(true, csvLoader.m_string_common.GetName( 70000199 ));
                            }
                        }
                    }
                    break;

                //! 구슬
                case (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type:
                    if(Global.m_MyInfo.GetGlobeID() == PCsvData.ItemID )           
                    {
                        ShowLockImage_byEquip(csvLoader.m_string_common.GetName( 70000011 ));
                    }
                    else
                    {
                        for(int i = 0; i < InventoryMgr.GetDataCount( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type); ++i)
                        {
                            if(InventoryMgr.GetData( (int)CDefine.ShopRenewalSnowgloveTypeEnum.Globe_Type , i).m_iItemID == PCsvData.ItemID )
                            {
                                ShowInventory(true, csvLoader.m_string_common.GetName( 70000199 ));
                            }
                        }
                    }
                    break;
            }
        }
    }

////////////////////////////////////////////////////////
/////  알림용 아이콘 관련 처리
////////////////////////////////////////////////////////

    ////
    /// @brief 소형 아이콘 설정
    ////
    private void SmallIconProcess()
    {
        // Makes the badge visible first, so every case except None leaves it shown. TempNewFlag
        // forces the new badge regardless of IsIcon.
        ObjLoader.SetLayer_UI(m_ui_icon_new.gameObject);

        if(PCsvData.TempNewFlag == true)
        {
            m_ui_icon_new.spriteName = m_Shop_Icon_New_String;
            m_ui_icon_new.MakePixelPerfect();
        }
        else
        {
            // IsIcon values 0 to 3 map to None, Hot, New and Event. Any other value, Max_Count
            // included, keeps the badge visible with the sprite it already had.
            switch(PCsvData.IsIcon)
            {
                case (int)ShopNewEnum.None:
                    // None hides the badge that was made visible above.
                    ObjLoader.SetLayer_Not_Render(m_ui_icon_new.gameObject);
                    break;

                case (int)ShopNewEnum.Hot:
                    m_ui_icon_new.spriteName = m_Shop_Icon_Hot_String;
                    m_ui_icon_new.MakePixelPerfect();
                    break;

                case (int)ShopNewEnum.New:
                    m_ui_icon_new.spriteName = m_Shop_Icon_New_String;
                    m_ui_icon_new.MakePixelPerfect();
                    break;

                case (int)ShopNewEnum.Event:
                    m_ui_icon_new.spriteName = m_Shop_Icon_Event_String;
                    m_ui_icon_new.MakePixelPerfect();
                    break;
            }
        }
    }

    /// <summary>
    /// Affordability states produced by CoinProcess and consumed by CheckCoin, where each shortage
    /// value selects its own popup.
    /// </summary>
    private enum CoinEnum
    {
        //! 코인이 없거나 부족.
        Coin_Shortage   = 0,
        Candy_Shortage  = 1,   
        Heart_Shortage  = 2,
        Enough          = 3
    };

    /// <summary>
    /// Badge kinds matched by SmallIconProcess against the table's integer IsIcon field; Max_Count
    /// has no case there.
    /// </summary>
    public enum ShopNewEnum
    {
        None                ,
        Hot                 ,
        New                 ,
        Event               ,
        Max_Count
    };
}
