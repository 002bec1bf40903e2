/*
 * Runs in-app purchase flows for iOS and for the Google and SKT Android markets, plus a recovery
 * scan for Google purchases that were never consumed. A purchase starts in Billing, which locks
 * the screen and either buys directly on iOS or asks the server for an authentication code on
 * Android. PurchaseAndroid then opens the store, and the store callbacks forward the receipt data
 * to the server. ConsumePurchase consumes the item and grants it through Payment_Succes. The
 * static fields IsCheckingConsumed, CheckingFlag, ConsumeShopCode, bFailFlag and the bonus values
 * are shared by every flow, so overlapping flows overwrite each other's state.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Threading;

public static class BillingMgr
{
    /// <summary>
    /// Starts a recovery pass. On iOS it restores earlier purchases through OnPurchaseIOS. On
    /// Google Android it asks the plugin whether the first cash item (index 0) is still unconsumed
    /// and lets OnIsNotConsumedItemFunc walk the rest of the table. The SKT branch does nothing.
    /// </summary>
    public static void CheckingBilling()
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%Call CheckingBilling");
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Util.IsLoging)
                Util.Log("%%%%%%%%%%%Call RestorePurchasesIOS");
            PhonePlugin.RestorePurchasesIOS(OnPurchaseIOS);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
            {
                // Marks the scan path, so ConsumePurchase later calls ConsumeNotConsumedItem
                // instead of ConsumePurchasedItem.
                IsCheckingConsumed = true;
                if (Util.IsLoging)
                    Util.Log("%%%%%%%%%%% IsCheckingConsumed : " + IsCheckingConsumed);
                CheckingFlag = 0;
                if (Util.IsLoging)
                {
                    Util.Log("%%%%%%%%%%%Call IsNotConsumedItem");
                    Util.Log("%%%%%%%%%%%" + csvLoader.m_item_cash_attribute.GetDataIndex(CheckingFlag).m_Payment);
                } 
                PhonePlugin.IsNotConsumedItem(csvLoader.m_item_cash_attribute.GetDataIndex(CheckingFlag).m_Payment, OnIsNotConsumedItemFunc);
            }
            else if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
            {
                
            }
        }
    }
    /// <summary>
    /// True while a recovery scan is running; PurchaseAndroid clears it so that a fresh purchase is
    /// consumed through the normal path.
    /// </summary>
    public static bool IsCheckingConsumed = false;
    /// <summary>
    /// Handles one step of the scan. A found item is sent to the server as a receipt, and
    /// CheckingFlag stays on that index. Otherwise the index advances until it reaches
    /// m_mapStr.Count, where the loading lock is lifted and CheckingFlag becomes -1 to end the
    /// scan. With three cash items, indices 0, 1 and 2 are checked and then the scan stops.
    /// </summary>
    static void OnIsNotConsumedItemFunc(bool bRet, PurchaseInfo pInfo)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%OnIsNotConsumedItemFunc : bRet " + bRet);
        if (bRet)
        {
            if (Util.IsLoging)
            {
                Util.Log("%%%%%%%%%%%mPayload: " + pInfo.mPayload);
                Util.Log("%%%%%%%%%%%mPayload: " + pInfo.mItemId);
            } 
            UiMain.ShowLoadingBuy(true);
            PacketSendMgr.Send_ANDROID_PK_CM_REQUEST_RECEIPT(csvLoader.m_item_cash_attribute.GetDataPayment(pInfo.mItemId).m_ShopCode, PhonePlugin.GetVerifyPurchaseString(pInfo), pInfo.mPayload);
        }
        else
        {
            // -1 means no scan is active, so a late callback changes nothing.
            if (CheckingFlag != -1)
            {
                CheckingFlag++;
                if (csvLoader.m_item_cash_attribute.m_mapStr.Count > CheckingFlag)
                {
                    IsCheckingConsumed = true;
                    if (Util.IsLoging)
                    {
                        Util.Log("%%%%%%%%%%% IsCheckingConsumed : " + IsCheckingConsumed);
                        Util.Log("%%%%%%%%%%%Call IsNotConsumedItem");
                    }
                    PhonePlugin.IsNotConsumedItem(csvLoader.m_item_cash_attribute.GetDataIndex(CheckingFlag).m_Payment, OnIsNotConsumedItemFunc);
                }
                else
                {
                    UiMain.ShowLoadingBuy(false);
                    CheckingFlag = -1;
                }
            }
        }
    }

    /// <summary>
    /// Shared by restore and by normal iOS purchases. On success the second argument is the store
    /// item id, which is mapped to a shop code and sent with the receipt. On failure it holds an
    /// error message and the screen lock is released.
    /// </summary>
    static void OnPurchaseIOS(bool bRet, string strItemOrErrorMessage, string strReceipt)
    {
        UiMain.ShowLoadingBuy(true);
        if (Util.IsLoging)
            Util.Log(" OnPurchaseIOS \n bRet = " + bRet
            + "\n strItemOrErrorMessage = " + strItemOrErrorMessage
            + "\n strReceipt = " + strReceipt);
        if (bRet)
        {
            int m_ShopCode = csvLoader.m_item_cash_attribute.GetDataPayment(strItemOrErrorMessage).m_ShopCode;
            if (Util.IsLoging)
                Util.Log("m_ShopCode = " + m_ShopCode +
            "\n  strReceipt = " + strReceipt);
            PacketSendMgr.Send_IOS_PK_CM_REQUEST_RECEIPT(m_ShopCode, strReceipt);
        }
        else
        {
            UiMain.ShowLoadingBuy(false);// 결제실패시 화면 락 해제
            MsgBox.Popup(70000182);
        }
    }

    /// <summary>
    /// Opens the Android store purchase for the item's payment id. Google gets the server's
    /// authentication code and OnPurchaseAndroid; SKT gets an empty string and OnPurchaseSKT.
    /// </summary>
    public static void PurchaseAndroid(int ShopCode, string _szAuthentiCode)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%Call PurchaseAndroid : ShopCode " + ShopCode + " / _szAuthentiCode : " + _szAuthentiCode);
        // Leaves scan mode so that the following ConsumePurchase takes the ConsumePurchasedItem
        // path.
        IsCheckingConsumed = false;
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%% IsCheckingConsumed : " + IsCheckingConsumed);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
            {
                PhonePlugin.PurchaseAndroid(csvLoader.m_item_cash_attribute.GetData(ShopCode).m_Payment, _szAuthentiCode, OnPurchaseAndroid);
            }
            else if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
            {
                if (Util.IsLoging)
                    Util.Log("%%%%%%%%%%% PhonePlugin.PurchaseAndroid : " + csvLoader.m_item_cash_attribute.GetData(ShopCode).m_Payment);
                PhonePlugin.PurchaseAndroid(csvLoader.m_item_cash_attribute.GetData(ShopCode).m_Payment, string.Empty, OnPurchaseSKT);
            }
        }
    }

    /// <summary>
    /// Shop code remembered for the consume callbacks, which receive only a success flag.
    /// </summary>
    public static int ConsumeShopCode = 0;
    /// <summary>
    /// Finishes a purchase. On Google Android it consumes through the plugin and picks the scan or
    /// normal path by IsCheckingConsumed. On every other market or platform the item is granted at
    /// once. A FailFlag other than 0 is kept, so a scan can consume an item without granting it.
    /// </summary>
    public static void ConsumePurchase(int ShopCode, byte FailFlag = 0)
    {
        bFailFlag = FailFlag;
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%ConsumePurchase : " + ShopCode);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
            {
                if (Util.IsLoging)
                    Util.Log("%%%%%%%%%%%IsCheckingConsumed : " + IsCheckingConsumed);
                ConsumeShopCode = ShopCode;
                if (IsCheckingConsumed == false)
                {
                    if (Util.IsLoging)
                        Util.Log("%%%%%%%%%%%Call ConsumePurchasedItem");
                    PhonePlugin.ConsumePurchasedItem(OnConsumePurchasedItemFunc);
                }
                else
                {
                    if (Util.IsLoging)
                        Util.Log("%%%%%%%%%%%Call ConsumeNotConsumedItem");
                    PhonePlugin.ConsumeNotConsumedItem(OnConsumeNotConsumedItemFunc);
                }
            }
            else
            {
                UiMain.ShowLoadingBuy(false);
                Payment_Succes(ShopCode);
            }
        }
        else
        {
            if (Util.IsLoging)
                Util.Log("%%%%%%%%%%%Call ConsumeNotConsumedItem");
            UiMain.ShowLoadingBuy(false);
            Payment_Succes(ShopCode);
        }
    }
    /// <summary>
    /// Consume result during a scan. It grants the item only when bFailFlag is 0, then resets
    /// bFailFlag. While a scan is active it waits 100 ms on the calling thread and re-queries the
    /// same CheckingFlag index. If that item is now consumed, OnIsNotConsumedItemFunc moves on to
    /// the next index.
    /// </summary>
    static void OnConsumeNotConsumedItemFunc(bool bRet)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%OnConsumeNotConsumedItemFunc : " + bRet);
        UiMain.ShowLoadingBuy(false);
        if (bRet)
        {
            if (bFailFlag == 0)
                Payment_Succes(ConsumeShopCode);
        }
        else
        {
            MsgBox.Popup(70000182);
        }

        bFailFlag = 0;
        
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%CheckingFlag : " + CheckingFlag);
        if (CheckingFlag != -1)
        {
            Thread.Sleep(100);
            IsCheckingConsumed = true;
            if (Util.IsLoging)
                Util.Log("%%%%%%%%%%% IsCheckingConsumed : " + IsCheckingConsumed);
            
            UiMain.ShowLoadingBuy(true);
            if (Util.IsLoging)
            {
                Util.Log("%%%%%%%%%%%Call IsNotConsumedItem");
                Util.Log("%%%%%%%%%%%" + csvLoader.m_item_cash_attribute.GetDataIndex(CheckingFlag).m_Payment);
            }
            PhonePlugin.IsNotConsumedItem(csvLoader.m_item_cash_attribute.GetDataIndex(CheckingFlag).m_Payment, OnIsNotConsumedItemFunc);
        }
    }
    /// <summary>
    /// Consume result for a normal purchase; unlike the scan callback it does not continue any
    /// scan.
    /// </summary>
    static void OnConsumePurchasedItemFunc(bool bRet)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%OnConsumePurchasedItemFunc : " + bRet);
        UiMain.ShowLoadingBuy(false);
        if (bRet)
        {
            Payment_Succes(ConsumeShopCode);
        }
        else
        {
            MsgBox.Popup(70000182);
        }

        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%CheckingFlag : " + CheckingFlag);
    }

    /// <summary>
    /// Index into the cash item table during a scan; -1 when no scan is running.
    /// </summary>
    public static int CheckingFlag = -1;
    /// <summary>
    /// Starts a purchase, and the screen stays locked until a callback releases it. iOS buys by
    /// zero-based product index, so an item with m_Index 3 is requested as 2. Both Android markets
    /// first request an authentication code from the server. Other platforms just unlock.
    /// </summary>
    public static void Billing(int shopcode)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%Billing : " + shopcode);
        UiMain.ShowLoadingBuy(true);// 구매요청전 화면 락
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            int index = csvLoader.m_item_cash_attribute.GetData(shopcode).m_Index - 1;
            if (Util.IsLoging)
                Util.Log("PurchaseIOS m_ShopCode= " + shopcode + "\n Index= " + index);
            PhonePlugin.PurchaseIOS(index, OnPurchaseIOS);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (Util.IsLoging)
                Util.Log("%%%%%%%%%%%Application.platform == RuntimePlatform.Android");
            if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
            {
                if (Util.IsLoging)
                    Util.Log("%%%%%%%%%%%MarketInfo.eType.Google");
                PacketSendMgr.Send_PK_CM_REQUEST_AUTHENTICODE(shopcode);
            }
            else if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
            {
                if (Util.IsLoging)
                {
                    Util.Log("%%%%%%%%%%%MarketInfo.eType.SKT");
                    Util.Log("%%%%%%%%%%%Sale Code : " + csvLoader.m_item_cash_attribute.GetData(shopcode).m_Payment);
                }

                PacketSendMgr.Send_PK_CM_REQUEST_AUTHENTICODE(shopcode);
            }
        }
        else
        {
            UiMain.ShowLoadingBuy(false);
        }
    }

    /// <summary>
    /// Gift purchase carrying the receiver key and message. Both Android market branches send the
    /// same request, and other platforms, iOS included, unlock without buying.
    /// </summary>
    public static void Billing(int shopcode, int _Receive_Key, string GiftMessage)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%% Billing : " + shopcode + " / GiftMessage : " + GiftMessage + " / _Receive_User_Key : " + _Receive_Key);
        UiMain.ShowLoadingBuy(true);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
            {
                PacketSendMgr.Send_PK_CM_REQUEST_AUTHENTICODE(shopcode, _Receive_Key, GiftMessage);
            }
            else
            {
                PacketSendMgr.Send_PK_CM_REQUEST_AUTHENTICODE(shopcode, _Receive_Key, GiftMessage);
            }
        }
        else
        {
            UiMain.ShowLoadingBuy(false);
        }
    }

    /// <summary>
    /// SKT result: the signature and token fill the two receipt fields that carry the verify string
    /// and payload for Google.
    /// </summary>
    static void OnPurchaseSKT(bool bRet, PurchaseInfo pInfo)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%OnPurchaseSKT: bRet : " + bRet);
        if (bRet)
        {
            if (Util.IsLoging)
            {
                Util.Log("%%%%%%%%%%%pInfo.mItemId : " + pInfo.mItemId);
                Util.Log("%%%%%%%%%%%pInfo.mToken : " + pInfo.mToken);
                Util.Log("%%%%%%%%%%%pInfo.mSignature : " + pInfo.mSignature);
            }

            PacketSendMgr.Send_ANDROID_PK_CM_REQUEST_RECEIPT(csvLoader.m_item_cash_attribute.GetDataPayment(pInfo.mItemId).m_ShopCode, pInfo.mSignature, pInfo.mToken);
        }
        else
        {
            MsgBox.Popup(70000182);
            UiMain.ShowLoadingBuy(false);
        }
    }
    /// <summary>
    /// Google result for a fresh purchase; it sends the same receipt fields as the scan path.
    /// </summary>
    static void OnPurchaseAndroid(bool bRet, PurchaseInfo pInfo)
    {
        if (Util.IsLoging)
            Util.Log("%%%%%%%%%%%OnPurchaseAndroid: bRet : " + bRet);
        if (bRet)
        {
            PacketSendMgr.Send_ANDROID_PK_CM_REQUEST_RECEIPT(csvLoader.m_item_cash_attribute.GetDataPayment(pInfo.mItemId).m_ShopCode, PhonePlugin.GetVerifyPurchaseString(pInfo), pInfo.mPayload);
        }
        else
        {
            MsgBox.Popup(70000182);
            UiMain.ShowLoadingBuy(false);
        }
    }

    /// <summary>
    /// Grants a confirmed purchase. It counts it, shows a result popup and queues any bonus
    /// rewards. It then logs the payment, updates the slot counter, clears the bonuses, reports the
    /// price and opens the account screen.
    /// </summary>
    static void Payment_Succes(int ShopCode)
    {
        if (Util.IsLoging)
        {
            Util.Log("&&&&&&&&&& Payment_Succes : " + ShopCode);
            Util.Log("&&&&&&&&&& iBonusCandy : " + iBonusCandy);
            Util.Log("&&&&&&&&&& iBonusItemID : " + iBonusItemID);
        }

        CheckkingDrateRelMgr.Set(ShopCode);// 악성볼륨 카운트

        if (csvLoader.m_shop_renewal_attribute.GetData(ShopCode).IsSale == 0
            || csvLoader.m_shop_renewal_attribute.GetData(ShopCode).Type1 == 1)
            MsgBox.Popup(70000485);
        else
            MsgBox.Popup(70000175);
            

        // Bonuses must be set through AddBonusCandy and AddBonusItemID before this runs; zero
        // means none.
        if (iBonusCandy != 0)
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Candy, iBonusCandy, false);

        if (iBonusItemID != 0)
        {
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Building, iBonusItemID, true);
            // A building bonus also lights the gift alarm on the main button when that UI exists.
            C_ui_mainBt0 tMainBt0 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
            if (tMainBt0 != null)
            {
                tMainBt0.m_Is_Alarm_Gift = true;
                tMainBt0.Show_Alarm_Gift(true);
            }
        }

        PacketSendMgr.Send_PK_CM_LOG_PAYMENT(ShopCode);

        OnSucces_Billing(ShopCode);

        // Cleared so that the next purchase does not repeat this purchase's bonus.
        AddBonusCandy(0);
        AddBonusItemID(0);

        PhonePlugin.Hasoffers_Purchase(csvLoader.m_shop_renewal_attribute.GetData(ShopCode).Price);

        UiMain.Open_AccountFrom(eAccountOpenFrom.BuyCandy);
    }

    /// <summary>
    /// 슬롯판 구매수
    /// </summary>
    static void OnSucces_Billing(int _ShopCode)
    {
        // Only the six listed shop codes raise the saved counter; any other code leaves it
        // unchanged.
        switch(_ShopCode)
        {
            case 60000348:
            case 60000349:
            case 60000350:
            case 60000351:
            case 60000352:
            case 60000353:
                Global.m_CountOfCashTable += 1;
                SaveMgr.Save();
                break;
        }
    }



    static int iBonusItemID = 0;
    static int iBonusCandy = 0;
    /// <summary>
    /// Replaces the pending candy bonus rather than adding to it.
    /// </summary>
    public static void AddBonusCandy(int _iBonusCandy)
    {
        iBonusCandy = _iBonusCandy;

        if (Util.IsLoging)
            Util.Log("&&&&&&&&&& AddBonusCandy : " + _iBonusCandy + " / " + iBonusCandy);
    }

    /// <summary>
    /// Replaces the pending building bonus; Payment_Succes reads it and resets it to 0.
    /// </summary>
    public static void AddBonusItemID(int _iBonusItemID)
    {
        iBonusItemID = _iBonusItemID;

        if (Util.IsLoging)
            Util.Log("&&&&&&&&&& AddBonusItemID : " + _iBonusItemID + " / " + iBonusItemID);
    }

    static byte bFailFlag = 0;//0은 성공 1이상은 실패
}
