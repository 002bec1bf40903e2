/*
 * Holds the client's in-memory player state: the store and carrier mapping, per-manager timers and
 * accumulated rewards, shop tab selection, the player's currencies, level and globe, options,
 * visitor details, and popup message payloads. Most classes are plain holders, but MyInfo's
 * setters push each change onward: gains go to QuestMgr checks, the user info panel is redrawn
 * through UiMain.Refresh, and on Android with a Google account in the player's own house, level
 * and globe values unlock achievements through PhonePlugin. Raising the level sets the level-up
 * flag on Global.m_MyShopInfo, which GetIsShowCategory later reads to drop the shop selection. Exp
 * and globe setters read csvLoader tables, so those tables must be loaded before the setters are
 * called.
 */
using UnityEngine;

/// <summary>
/// Starts as Google with company code Google_AD, and these two stay consistent only while Set is
/// used to change the type.
/// </summary>
public class MarketInfo
{
	public enum eType
	{
		Google = 1,
		Apple,
		Samsung,
		SKT,
		KTF,
		LGT
	}

	public enum eCompanyCode
	{
		SKT = 1,
		KTF,
		LGT,
		_iOS,
		Google_AD
	}

	private MarketInfo.eType m_Type = MarketInfo.eType.Google;

	private MarketInfo.eCompanyCode m_CompanyCode = MarketInfo.eCompanyCode.Google_AD;

	public MarketInfo()
	{
	}

	/// <summary>
	/// Several store types share one company code: Google and Samsung both give Google_AD, and
	/// Apple gives _iOS. An integer outside the enum stores the type but leaves the previous
	/// company code in place.
	/// </summary>
	public void Set(MarketInfo.eType _type)
	{
		this.m_Type = _type;
		switch (_type)
		{
		case MarketInfo.eType.Google:
		case MarketInfo.eType.Samsung:
			this.m_CompanyCode = MarketInfo.eCompanyCode.Google_AD;
			break;
		case MarketInfo.eType.Apple:
			this.m_CompanyCode = MarketInfo.eCompanyCode._iOS;
			break;
		case MarketInfo.eType.SKT:
			this.m_CompanyCode = MarketInfo.eCompanyCode.SKT;
			break;
		case MarketInfo.eType.KTF:
			this.m_CompanyCode = MarketInfo.eCompanyCode.KTF;
			break;
		case MarketInfo.eType.LGT:
			this.m_CompanyCode = MarketInfo.eCompanyCode.LGT;
			break;
		}
	}

	public MarketInfo.eType Get_Type()
	{
		return this.m_Type;
	}

	public MarketInfo.eCompanyCode Get_CompanyCode()
	{
		return this.m_CompanyCode;
	}

	/// <summary>
	/// Depends only on the company code, so the result follows the last Set call: _iOS gives 19,
	/// and every other code, including the default Google_AD, gives 14.
	/// </summary>
	public int GetPayCode()
	{
		if (this.m_CompanyCode == MarketInfo.eCompanyCode._iOS)
		{
			return 19;
		}
		return 14;
	}
}

/// <summary>
/// Setters store values without checks. The constructor starts every time and sum at zero, the ID
/// at 10000000 and m_IsUse at false.
/// </summary>
public class MyManagerInfo
{
	private int m_Manager_ID;

	private long m_timeManagerMiddleTime;

	private long m_timeManagerHarvestTime;

	private long m_timeClientStartTime;

	private int m_iMiddleSumCoin;

	private int m_iMiddleSumExp;

	public bool m_IsUse;

	public MyManagerInfo()
	{
		this.m_timeManagerMiddleTime = 0L;
		this.m_iMiddleSumCoin = 0;
		this.m_iMiddleSumExp = 0;
		this.m_timeManagerHarvestTime = 0L;
		this.m_Manager_ID = 10000000;
		this.m_timeClientStartTime = 0L;
		this.m_IsUse = false;
	}

	public void SettimeManagerMiddleTime(long _timeManagerMiddleTime)
	{
		this.m_timeManagerMiddleTime = _timeManagerMiddleTime;
	}

	public long GettimeManagerMiddleTime()
	{
		return this.m_timeManagerMiddleTime;
	}

	public void SetMiddleSumCoin(int _iMiddleSumCoin)
	{
		this.m_iMiddleSumCoin = _iMiddleSumCoin;
	}

	public int GetMiddleSumCoin()
	{
		return this.m_iMiddleSumCoin;
	}

	public void SetMiddleSumExp(int _iMiddleSumExp)
	{
		this.m_iMiddleSumExp = _iMiddleSumExp;
	}

	public int GetMiddleSumExp()
	{
		return this.m_iMiddleSumExp;
	}

	public void SettimeManagerHarvestTime(long _timeManagerHarvestTime)
	{
		this.m_timeManagerHarvestTime = _timeManagerHarvestTime;
	}

	public long GettimeManagerHarvestTime()
	{
		return this.m_timeManagerHarvestTime;
	}

	public void SetManager_ID(int _iManager_ID)
	{
		this.m_Manager_ID = _iManager_ID;
	}

	public int GetManager_ID()
	{
		return this.m_Manager_ID;
	}

	public void SettimeClientStartTime(long _timeClientStartTime)
	{
		this.m_timeClientStartTime = _timeClientStartTime;
	}

	public long GettimeClientStartTime()
	{
		return this.m_timeClientStartTime;
	}
}

/// <summary>
/// A selection index of -1 means no tab is chosen and the category list is shown. Indexes 0 to 6
/// belong to the normal shop and 10 to the special shop, as the two reset methods below treat them.
/// </summary>
public class MyShopInfo
{
	private bool m_bIsShowLoadingFlag;

	private bool m_bIsLevelUpFlag;

	private int m_bIsSelectIndex = -1;

	public int m_SpecialShopFlag = 10;

	public MyShopInfo()
	{
	}

	public void Init()
	{
		this.m_bIsShowLoadingFlag = false;
		this.m_bIsLevelUpFlag = false;
		this.m_bIsSelectIndex = -1;
	}

	public void SetIsShowLoadingFlag()
	{
		this.m_bIsShowLoadingFlag = true;
	}

	private void ClearIsShowLoadingFlag()
	{
		this.m_bIsShowLoadingFlag = false;
	}

	public bool GetIsLevelUpFlag()
	{
		return this.m_bIsLevelUpFlag;
	}

	public void SetIsLevelUpFlag()
	{
		this.m_bIsLevelUpFlag = true;
	}

	public void ClearIsLevelUpFlag()
	{
		this.m_bIsLevelUpFlag = false;
	}

	/// <summary>
	/// Reading this is not side-effect free. While the loading or level-up flag is set, each call
	/// forces the selection back to -1 and returns true, and nothing here clears the flags. For
	/// example, with selection 3 and the level-up flag on, the call sets the selection to -1 and
	/// returns true; with both flags off and selection 3, it returns false.
	/// </summary>
	public bool GetIsShowCategory()
	{
		if (this.m_bIsShowLoadingFlag)
		{
			this.m_bIsSelectIndex = -1;
			return true;
		}
		if (this.m_bIsLevelUpFlag)
		{
			this.m_bIsSelectIndex = -1;
			return true;
		}
		return this.m_bIsSelectIndex == -1;
	}

	private void ClearIsShowCategory()
	{
		this.m_bIsShowLoadingFlag = false;
		this.m_bIsLevelUpFlag = false;
	}

	public void SetSelectIndex(int index)
	{
		this.m_bIsSelectIndex = index;
	}

	public int GetSelectIndex()
	{
		return this.m_bIsSelectIndex;
	}

	/// <summary>
	/// Indexes 0 to 6 are kept. Any other value, such as -1 or 10, becomes 0.
	/// </summary>
	public void ResetNormalShop()
	{
		if (this.m_bIsSelectIndex == 0 || this.m_bIsSelectIndex == 1 || this.m_bIsSelectIndex == 2 || this.m_bIsSelectIndex == 3 || this.m_bIsSelectIndex == 4 || this.m_bIsSelectIndex == 5 || this.m_bIsSelectIndex == 6)
		{
			return;
		}
		this.m_bIsSelectIndex = 0;
	}

	/// <summary>
	/// Indexes 0 to 6 and -1 become 10. Any other value, including 10 itself, is left as it is.
	/// </summary>
	public void ResetSpecialShop()
	{
		if (Util.IsLoging)
		{
			Util.Log("ResetSpecialShop()");
		}
		if (this.m_bIsSelectIndex == 0 || this.m_bIsSelectIndex == 1 || this.m_bIsSelectIndex == 2 || this.m_bIsSelectIndex == 3 || this.m_bIsSelectIndex == 4 || this.m_bIsSelectIndex == 5 || this.m_bIsSelectIndex == 6 || this.m_bIsSelectIndex == -1)
		{
			this.m_bIsSelectIndex = 10;
		}
		if (Util.IsLoging)
		{
			Util.Log("m_bIsSelectIndex : " + this.m_bIsSelectIndex);
		}
	}
}

/// <summary>
/// MyInfo's constructor sets the key to 0 and both strings to empty.
/// </summary>
public class Recommand_Friend_Info
{
	public int m_key;

	public string m_name;

	public string m_board;

	public long m_i64LastMysteryLetterTime;

	public byte m_byMysteryLetterState;

	public Recommand_Friend_Info()
	{
	}
}

/// <summary>
/// The setters below do more than store values. Check which quest checks, UI refreshes and
/// achievement calls a setter makes before calling it in bulk, for example while loading data.
/// </summary>
public class MyInfo
{
	private int m_Level = 1;

	public eSex m_Sex;

	public eAge m_Age;

	private int m_SavingMepa;

	private int m_Exp;

	private int m_Candy;

	private int m_Coin;

	private int m_PowderPoint;

	private int m_PowderPoint_Max;

	private int m_DecoPoint;

	private int m_HeartPoint;

	private int m_iBackImage;

	private int m_iBackMusic;

	private int m_Globe;

	/// <summary>
	/// Starts at a fixed ID with a step max of 5, and the coop limit at 0. These are brought in
	/// line with the attribute table only when SetGlobeScaleID runs.
	/// </summary>
	private int m_GlobeScaleID = 32000008;

	private byte m_ScaleStep_Max = 5;

	private int m_Limit_Count_Of_Coop;

	public int m_BackupShopSelectA;

	public int m_BackupShopSelectB;

	public byte m_RandomFriendCount;

	public byte byStarPopUp_Flag;

	public byte byMaxPowder_UpgradeCount;

	public byte byOpening_Flag;

	public int m_DirectGoShop;

	public Recommand_Friend_Info m_Recommand_Friend_Info = new Recommand_Friend_Info();

	/// <summary>
	/// eStep_End means the tutorial is finished, which is why IsTutorial tests for anything else.
	/// </summary>
	public eTutorialStep Tutorial_Step = eTutorialStep.eStep_End;

	public int SendInvenKey;

	public int backupInvenIndex;

	public bool m_IsFirstLoadInvenFlag;

	public int SocialQuestSex;

	public int SocialQuestKey = -1;

	public byte ReceiveHeartCount;

	public bool mFreeRose = true;

	public int mRoseCount;

	public int mMyRoseCount;

	public byte byGuestBookFlag;

	public byte byRoseBookFlag;

	public MyInfo()
	{
		this.m_Age = eAge._10s;
		this.m_Sex = eSex._female;
		this.m_BackupShopSelectA = 1;
		this.m_BackupShopSelectB = 0;
		this.byStarPopUp_Flag = 15;
		this.byMaxPowder_UpgradeCount = 0;
		this.byOpening_Flag = 0;
		this.m_DirectGoShop = 0;
		this.m_Recommand_Friend_Info.m_key = 0;
		this.m_Recommand_Friend_Info.m_board = string.Empty;
		this.m_Recommand_Friend_Info.m_name = string.Empty;
	}

	public bool IsTutorial()
	{
		return this.Tutorial_Step != eTutorialStep.eStep_End;
	}

	/// <summary>
	/// Returns the next step without storing it. The caller has to pass the result to
	/// SetTutorialStep to advance.
	/// </summary>
	public eTutorialStep AddTutorialStep()
	{
		return this.Tutorial_Step + 1;
	}

	public eTutorialStep GetTutorialStep()
	{
		return this.Tutorial_Step;
	}

	public void SetTutorialStep(eTutorialStep InsertTutorialStep)
	{
		this.Tutorial_Step = InsertTutorialStep;
	}

	public int GetExp()
	{
		return this.m_Exp;
	}

	/// <summary>
	/// Level is derived from exp through the grade table. It goes through SetLevel_Init, which
	/// never raises the shop level-up flag, so use it for initial loads and SetExp for real gains.
	/// </summary>
	public void SetExp_Init(int _Exp)
	{
		this.m_Exp = _Exp;
		int level_byExp = csvLoader.m_maxGrade.GetLevel_byExp(_Exp);
		this.SetLevel_Init(level_byExp);
	}

	public void SetExp(int _Exp)
	{
		this.m_Exp = _Exp;
		int level_byExp = csvLoader.m_maxGrade.GetLevel_byExp(_Exp);
		this.SetLevel(level_byExp);
	}

	public int GetCandy()
	{
		return this.m_Candy;
	}

	/// <summary>
	/// The quest call runs before m_Candy is overwritten. The refresh happens even when the value
	/// does not change.
	/// </summary>
	public void SetCandy(int _value)
	{
		// Only spending feeds the candy quest check.
		if (_value < this.m_Candy)
		{
			QuestMgr.Candy_Use_QuestComplete();
		}
		this.m_Candy = _value;
		UiMain.Refresh(eUI.UserInfo0);
	}

	/// <summary>
	/// Compares the Expand_Scale of the globe scale ID in Global.m_MyInfo, not this instance, with
	/// that of the given ID. Result 1 means exactly one step up, 2 means further up, and 3 means
	/// the same or lower. For example, with current 2, input 3 gives 1, input 5 gives 2, and input
	/// 2 gives 3.
	/// </summary>
	public int GetNextGlobeExpand(int GlobeScaleID)
	{
		if (Util.IsLoging)
		{
			Util.Log("GetNextGlobeExpand : " + GlobeScaleID);
		}
		D_item_sg_attribute item_sg_attribute = csvLoader.m_item_sg_attribute;
		int num = 0;
		num = item_sg_attribute.GetData(Global.m_MyInfo.GetGlobeScaleID()).Expand_Scale;
		if (Util.IsLoging)
		{
			Util.Log("CurrentStep : " + num);
		}
		int num2 = 0;
		num2 = item_sg_attribute.GetData(GlobeScaleID).Expand_Scale;
		if (Util.IsLoging)
		{
			Util.Log("InsertStep : " + num2);
		}
		if (num + 1 == num2)
		{
			if (Util.IsLoging)
			{
				Util.Log("return true");
			}
			return 1;
		}
		if (num < num2)
		{
			return 2;
		}
		if (Util.IsLoging)
		{
			Util.Log("return false");
		}
		return 3;
	}

	public int GetCoin()
	{
		return this.m_Coin;
	}

	/// <summary>
	/// Only a gain is reported, as the difference. Going from 100 to 150 passes 50 to the quest
	/// check, while any drop passes nothing.
	/// </summary>
	public void SetCoin(int _coin)
	{
		if (Util.IsLoging)
		{
			Util.Log("SetCoin( " + _coin + " )");
		}
		int num = _coin - this.m_Coin;
		if (num > 0)
		{
			QuestMgr.Checking_Coin_QuestCondition(num);
		}
		this.m_Coin = _coin;
		UiMain.Refresh(eUI.UserInfo0);
	}

	public int GetDecoPoint()
	{
		return this.m_DecoPoint;
	}

	/// <summary>
	/// Unlike coin, the quest check receives the new total rather than a difference, and it runs on
	/// every call. The panel refreshes only in the player's own house.
	/// </summary>
	public void SetDecoPoint(int TotalDecoPoint)
	{
		this.m_DecoPoint = TotalDecoPoint;
		QuestMgr.Checking_Total_DecoPoint_QuestCondition(this.m_DecoPoint);
		if (Global.Get_IsMyHouse())
		{
			UiMain.Refresh(eUI.UserInfo0);
		}
	}

	public int GetLevel()
	{
		return this.m_Level;
	}

	/// <summary>
	/// The thresholds add up: level 25 calls the 5, 10 and 20 achievements. These calls repeat on
	/// every call at that level.
	/// </summary>
	private void SetLevel_Init(int level)
	{
		this.m_Level = level;
		UiMain.Refresh(eUI.UserInfo0);
		if (Application.platform == RuntimePlatform.Android && Global.m_Last_Connected_Account == eLCA.google && Global.Get_IsMyHouse())
		{
			if (level >= 5)
			{
				PhonePlugin.achievement_Novice_Chef();
			}
			if (level >= 10)
			{
				PhonePlugin.achievement_Apprentice_Chef();
			}
			if (level >= 20)
			{
				PhonePlugin.achievement_Regular_Chef();
			}
			if (level >= 30)
			{
				PhonePlugin.achievement_Capable_Chef();
			}
			if (level >= 40)
			{
				PhonePlugin.achievement_Skilled_Chef();
			}
			if (level >= 50)
			{
				PhonePlugin.achievement_Master_Chef();
			}
		}
	}

	/// <summary>
	/// The shop level-up flag is raised only when the level strictly increases. Equal or lower
	/// values just store and refresh.
	/// </summary>
	public void SetLevel(int level)
	{
		if (this.m_Level < level)
		{
			Global.m_MyShopInfo.SetIsLevelUpFlag();
		}
		this.m_Level = level;
		UiMain.Refresh(eUI.UserInfo0);
		if (Application.platform == RuntimePlatform.Android && Global.m_Last_Connected_Account == eLCA.google && Global.Get_IsMyHouse())
		{
			if (level >= 5)
			{
				PhonePlugin.achievement_Novice_Chef();
			}
			if (level >= 10)
			{
				PhonePlugin.achievement_Apprentice_Chef();
			}
			if (level >= 20)
			{
				PhonePlugin.achievement_Regular_Chef();
			}
			if (level >= 30)
			{
				PhonePlugin.achievement_Capable_Chef();
			}
			if (level >= 40)
			{
				PhonePlugin.achievement_Skilled_Chef();
			}
			if (level >= 50)
			{
				PhonePlugin.achievement_Master_Chef();
			}
		}
	}

	public void SetBackImage(int _iBackImage)
	{
		this.m_iBackImage = _iBackImage;
	}

	public int GetBackImage()
	{
		return this.m_iBackImage;
	}

	public void SetBackMusic(int _iBackMusic)
	{
		this.m_iBackMusic = _iBackMusic;
	}

	public int GetBackMusic()
	{
		return this.m_iBackMusic;
	}

	public void SetGlobe(int _value)
	{
		this.m_Globe = _value;
	}

	public int GetGlobeID()
	{
		return this.m_Globe;
	}

	/// <summary>
	/// A negative value is ignored completely, with no store and no refresh. A positive difference
	/// is reported to the powder-gain quest.
	/// </summary>
	public void SetPowderPoint(int _value)
	{
		if (_value < 0)
		{
			return;
		}
		int num = _value - this.m_PowderPoint;
		if (num > 0)
		{
			QuestMgr.Checking_MegicPowder_Gain_QuestCondition(num);
		}
		this.m_PowderPoint = _value;
		UiMain.Refresh(eUI.UserInfo0);
	}

	public int GetPowderPoint()
	{
		return this.m_PowderPoint;
	}

	public void SetPowderPoint_Max(int _value)
	{
		this.m_PowderPoint_Max = _value;
		QuestMgr.Checking_MagicPowderExpanad_QuestCondition(_value);
		UiMain.Refresh(eUI.UserInfo0);
	}

	public int GetPowderPoint_Max()
	{
		return this.m_PowderPoint_Max;
	}

	/// <summary>
	/// When points exceed the max, a common-string format receives points and max as arguments 0
	/// and 1. Otherwise the text is plain, such as "30/50".
	/// </summary>
	public string GetPowderPoint_forDisplay()
	{
		string result = string.Empty;
		if (this.m_PowderPoint > this.m_PowderPoint_Max)
		{
			string name = csvLoader.m_string_common.GetName(70000315);
			result = string.Format(name, this.m_PowderPoint, this.m_PowderPoint_Max);
		}
		else
		{
			result = this.m_PowderPoint.ToString() + "/" + this.m_PowderPoint_Max.ToString();
		}
		return result;
	}

	/// <summary>
	/// A negative value is ignored, with no store and no refresh.
	/// </summary>
	public void SetHeartPoint(int _value)
	{
		if (_value < 0)
		{
			return;
		}
		this.m_HeartPoint = _value;
		UiMain.Refresh(eUI.UserInfo0);
	}

	public int GetHeartPoint()
	{
		return this.m_HeartPoint;
	}

	/// <summary>
	/// Caches the table's Expand_Scale and Coop_Count for the new ID, so GetScaleStep_Max and
	/// Get_Limit_Count_Of_Coop follow it. Achievements go by consecutive ID pairs, and IDs outside
	/// those pairs unlock nothing.
	/// </summary>
	public void SetGlobeScaleID(int _value)
	{
		this.m_GlobeScaleID = _value;
		D_item_sg_attribute._Data data = csvLoader.m_item_sg_attribute.GetData(this.m_GlobeScaleID);
		this.m_ScaleStep_Max = data.Expand_Scale;
		this.m_Limit_Count_Of_Coop = (int)data.Coop_Count;
		if (Application.platform == RuntimePlatform.Android && Global.m_Last_Connected_Account == eLCA.google && Global.Get_IsMyHouse())
		{
			if (this.m_GlobeScaleID == 32000009 || this.m_GlobeScaleID == 32000010)
			{
				PhonePlugin.achievement_A_Spacious_Globe1();
			}
			else if (this.m_GlobeScaleID == 32000011 || this.m_GlobeScaleID == 32000012)
			{
				PhonePlugin.achievement_A_Spacious_Globe2();
			}
			else if (this.m_GlobeScaleID == 32000013 || this.m_GlobeScaleID == 32000014)
			{
				PhonePlugin.achievement_A_Spacious_Globe3();
			}
			else if (this.m_GlobeScaleID == 32000015 || this.m_GlobeScaleID == 32000016)
			{
				PhonePlugin.achievement_A_Spacious_Globe4();
			}
			else if (this.m_GlobeScaleID == 32000017 || this.m_GlobeScaleID == 32000018)
			{
				PhonePlugin.achievement_A_Spacious_Globe5();
			}
		}
	}

	public int GetGlobeScaleID()
	{
		return this.m_GlobeScaleID;
	}

	public byte GetScaleStep_Max()
	{
		return this.m_ScaleStep_Max;
	}

	public int Get_Limit_Count_Of_Coop()
	{
		return this.m_Limit_Count_Of_Coop;
	}

	public int Get_SavingMepa()
	{
		return this.m_SavingMepa;
	}

	/// <summary>
	/// Saving mepa is a running amount kept apart from m_PowderPoint. Add and Remove adjust it
	/// without bounds.
	/// </summary>
	public void Init_SavingMepa()
	{
		this.m_SavingMepa = 0;
	}

	public void Add_SavingMepa(int _value)
	{
		this.m_SavingMepa += _value;
	}

	public void Remove_SavingMepa(int _value)
	{
		this.m_SavingMepa -= _value;
	}

	/// <summary>
	/// Points plus saving plus the added amount may reach the max but not go past it. For example,
	/// with max 50, 40 + 5 + 5 gives true and 40 + 5 + 10 gives false.
	/// </summary>
	public bool Is_Get_More_Mepa(int _addValue)
	{
		int num = this.m_PowderPoint + this.m_SavingMepa + _addValue;
		if (num > this.m_PowderPoint_Max)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// SetDefault turns on sound, vibration and all 11 push toggles. Its loop bound must match the
/// array size.
/// </summary>
public class OptionInfo
{
	public bool BgmOn = true;

	public bool EffectSoundOn = true;

	public bool VibOn = true;

	/// <summary>
	/// Fixed at 11 entries. SetDefault writes every index, so a change in size must also change its
	/// loop bound.
	/// </summary>
	public bool[] _Push = new bool[11];

	public OptionInfo()
	{
		this.SetDefault();
	}

	public void SetDefault()
	{
		this.BgmOn = true;
		this.EffectSoundOn = true;
		this.VibOn = true;
		for (int i = 0; i < 11; i++)
		{
			this._Push[i] = true;
		}
	}
}

/// <summary>
/// A static flag, so its one value is shared by every reader.
/// </summary>
public static class MiberaLoginInfo
{
	public static bool m_IsMiberaLogin;
}

/// <summary>
/// A visitor starts as Support, with an empty nickname and level 1.
/// </summary>
public class VisitUserInfo
{
	public int UKey;

	public eFriendState FriendState = eFriendState.Support;

	public string NickName = string.Empty;

	public int Level = 1;

	public int HeartCount;

	public int GloveScale;

	public int RoseNum;

	public VisitUserInfo()
	{
	}
}

/// <summary>
/// Base payload, with m_Type naming the message kind. IsDupulicationFlag starts at -1; the enum
/// below gives Quest_Candy_Complete the value 0.
/// </summary>
public class MsgData
{
	public eMsgType m_Type;

	public int IsDupulicationFlag = -1;

	public MsgData()
	{
	}

	public enum DupulicationFlag_Enum
	{
		Quest_Candy_Complete
	}
}

public class MsgCommonMsgData : MsgData
{
	public int m_CommonMsg_StringCode;

	public string m_CommonMsg_String;

	public ePopupStyle m_Style;

	public PopupInfo.OnCloseCallBack m_fOnCloseCallBack;

	public MsgCommonMsgData()
	{
	}

	/// <summary>
	/// The single-argument overloads leave style and callback as they were, so a reused object
	/// keeps earlier values.
	/// </summary>
	public void SetCommomMsg(int _CommonMsg_StringCode)
	{
		this.m_CommonMsg_StringCode = _CommonMsg_StringCode;
	}

	public void SetCommomMsg(string _CommonMsg_String)
	{
		this.m_CommonMsg_String = _CommonMsg_String;
	}

	public void SetCommomMsg(int _CommonMsg_StringCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack _fOnCloseCallBack)
	{
		this.m_CommonMsg_StringCode = _CommonMsg_StringCode;
		this.m_Style = _Style;
		this.m_fOnCloseCallBack = _fOnCloseCallBack;
		if (Util.IsLoging)
		{
			Util.Log("SetCommomMsg()");
		}
	}

	/// <summary>
	/// Matches the string-code overload but takes text directly, and it writes no log line.
	/// </summary>
	public void SetCommomMsg(string _CommonMsg_String, ePopupStyle _Style, PopupInfo.OnCloseCallBack _fOnCloseCallBack)
	{
		this.m_CommonMsg_String = _CommonMsg_String;
		this.m_Style = _Style;
		this.m_fOnCloseCallBack = _fOnCloseCallBack;
	}
}

public class MsgBigChancePopupData : MsgData
{
	public bool m_IsTable;

	public MsgBigChancePopupData()
	{
	}

	/// <summary>
	/// Only stores the flag; the class adds nothing else to MsgData.
	/// </summary>
	public void SetBigChancePopupMsg(bool _IsTable)
	{
		this.m_IsTable = _IsTable;
	}
}

public class MsgCoopFinishPopupData : MsgData
{
	public int m_Friend_UserKey;

	public string m_szID;

	public int m_GetCoin;

	public int m_GetExp;

	public MsgCoopFinishPopupData()
	{
	}

	/// <summary>
	/// Stores the friend key, ID and reward amounts exactly as given.
	/// </summary>
	public void SetCoopFinishPopupMsg(int _Friend_UserKey, string _szID, int _GetCoin, int _GetExp)
	{
		this.m_Friend_UserKey = _Friend_UserKey;
		this.m_szID = _szID;
		this.m_GetCoin = _GetCoin;
		this.m_GetExp = _GetExp;
	}
}

public class MsgCoopRejectPopupData : MsgData
{
	public int m_Friend_UserKey;

	public string m_szID;

	public MsgCoopRejectPopupData()
	{
	}

	public void SetCoopRejectPopupMsg(int _Friend_UserKey, string _szID)
	{
		this.m_Friend_UserKey = _Friend_UserKey;
		this.m_szID = _szID;
	}
}

public class MsgLevelUpData : MsgData
{
	public byte m_Level;

	public int m_BonusCandy;

	public int m_BonusMepa;

	public MsgLevelUpData()
	{
	}

	/// <summary>
	/// The level is a byte, so callers must narrow the int level, and values above 255 would wrap.
	/// </summary>
	public void SetLevelUpMsg(byte _Level, int _BonusCandy, int _BonusMepa)
	{
		this.m_Level = _Level;
		this.m_BonusCandy = _BonusCandy;
		this.m_BonusMepa = _BonusMepa;
	}
}
