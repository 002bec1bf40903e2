/*
 * Builds the shop catalogue from a table loaded through csvLoadModule. SetData turns each row's
 * queued cells into a _Data record, fills names, descriptions and harvest and UI fields from the
 * item string and item attribute tables on csvLoader, and stores the record by ID in a dictionary.
 * Rows whose IsSale is 1 are also copied into per-Type display lists, and into a special list when
 * Display_Special_No is nonzero. BasicSort orders and numbers the seven main lists. LevelUpSort
 * runs BasicSort and then pulls items unlocked at a given level to the front. The lists hold their
 * own copies, so ordering fields set by the sorts never reach the records GetData returns.
 */
using System;
using System.Collections.Generic;

public class D_shop_attribute : csvLoadModule
{
	/// <summary>
	/// One shop row. SetData fills the first thirteen fields from the row's cells in column order
	/// and derives the rest.
	/// </summary>
	public class _Data
	{
		public int ID;

		/// <summary>
		/// Selects the list a sale row goes into: 0 to 5 pick the main lists, and 10, 11 and 12
		/// pick the snow globe, background and music lists. Any other value reaches no category
		/// list.
		/// </summary>
		public byte Type;

		public int ItemID;

		/// <summary>
		/// Only a value of 1 puts the row into any list; any other value leaves it reachable by ID
		/// alone.
		/// </summary>
		public byte IsSale;

		/// <summary>
		/// LevelUpSort treats a value of 1 as a level requirement, with Buy_Limit_Value as the
		/// level to match.
		/// </summary>
		public byte Buy_Limit_Type;

		public short Buy_Limit_Value;

		public byte PayType;

		public short Price;

		public byte IsPresent;

		public byte IsIcon;

		public byte DiscountRate;

		public short Display_No;

		public short Display_Special_No;

		/// <summary>
		/// Ordering key for the lists. BasicSort rebuilds it as 10, 11 and so on, and LevelUpSort
		/// sets it to 1 for newly unlocked items; SetData leaves it at -1.
		/// </summary>
		public int Display_Level_No;

		/// <summary>
		/// The three Harvest fields and the two UI fields come from the item attribute table. Type
		/// 4 rows and Types 10 to 12 keep 0 and empty here.
		/// </summary>
		public short Harvest_Get_Exp;

		public int Harvest_Time;

		public short Harvest_Get_Coin;

		public string UI_Route;

		public string UI_Icon_Name;

		public string ItemName;

		public string Description;

		/// <summary>
		/// Set true by LevelUpSort on items whose level requirement equals the current level, and
		/// cleared by BasicSort.
		/// </summary>
		public bool TempNewFlag;
	}

	/// <summary>
	/// Orders records ascending by Display_No. It returns -1 when x's value is smaller and 1 in
	/// every other case, never 0.
	/// </summary>
	public class ComparerOfDataByDisplay_No : IComparer<_Data>
	{
		public int Compare(_Data x, _Data y)
		{
			if (x.Display_No < y.Display_No)
			{
				return -1;
			}
			return 1;
		}
	}

	/// <summary>
	/// Same scheme as the Display_No comparer, keyed on Display_Special_No; it is used only for the
	/// special list.
	/// </summary>
	public class ComparerOfDataByDisplay_Special_No : IComparer<_Data>
	{
		public int Compare(_Data x, _Data y)
		{
			if (x.Display_Special_No < y.Display_Special_No)
			{
				return -1;
			}
			return 1;
		}
	}

	/// <summary>
	/// Same scheme keyed on Display_Level_No. LevelUpSort uses it so that items marked 1 come ahead
	/// of those numbered from 10.
	/// </summary>
	public class ComparerOfDataByDisplay_Level_No : IComparer<_Data>
	{
		public int Compare(_Data x, _Data y)
		{
			if (x.Display_Level_No < y.Display_Level_No)
			{
				return -1;
			}
			return 1;
		}
	}

	/// <summary>
	/// Every parsed row by ID, including rows not for sale. Add throws ArgumentException if a later
	/// row repeats an ID already present.
	/// </summary>
	private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

	/// <summary>
	/// Sale rows with a nonzero Display_Special_No, of any Type except 10 to 12. These also appear
	/// in their Type's list as a separate copy.
	/// </summary>
	public List<_Data> m_SpecialItemList = new List<_Data>();

	public List<_Data> m_FunctionalList = new List<_Data>();

	public List<_Data> m_DecoList = new List<_Data>();

	public List<_Data> m_FloorList = new List<_Data>();

	public List<_Data> m_SignList = new List<_Data>();

	public List<_Data> m_MoneyList = new List<_Data>();

	public List<_Data> m_ExteriorList = new List<_Data>();

	/// <summary>
	/// This list and the two below are filled for Types 10, 11 and 12. Neither BasicSort nor
	/// LevelUpSort reorders them, so they stay in load order.
	/// </summary>
	public List<_Data> m_SnowGlobeList = new List<_Data>();

	public List<_Data> m_BackGroundList = new List<_Data>();

	public List<_Data> m_MusicList = new List<_Data>();

	/// <summary>
	/// The flag is passed unchanged to csvLoadModule; the one-argument form below passes false.
	/// </summary>
	public D_shop_attribute(string _filename, bool _needCollect_AllCode)
		: base(_filename, _needCollect_AllCode)
	{
	}

	public D_shop_attribute(string _filename)
		: base(_filename, false)
	{
	}

	/// <summary>
	/// Called once per row with the row's cells in column order. Only the first thirteen cells are
	/// read; any extra cells are dequeued and dropped.
	/// </summary>
	protected override void SetData(ref Queue<string> _convertedString)
	{
		// The count is taken before the loop because each Dequeue shrinks the queue. With fewer
		// than thirteen cells, the later fields keep their default zero.
		int count = _convertedString.Count;
		_Data pData = new _Data();
		for (int i = 0; i < count; i++)
		{
			string v = _convertedString.Dequeue();
			switch (i)
			{
			case 0:
				ParseV(ref pData.ID, v);
				break;
			case 1:
				ParseV(ref pData.Type, v);
				break;
			case 2:
				ParseV(ref pData.ItemID, v);
				break;
			case 3:
				ParseV(ref pData.IsSale, v);
				break;
			case 4:
				ParseV(ref pData.Buy_Limit_Type, v);
				break;
			case 5:
				ParseV(ref pData.Buy_Limit_Value, v);
				break;
			case 6:
				ParseV(ref pData.PayType, v);
				break;
			case 7:
				ParseV(ref pData.Price, v);
				break;
			case 8:
				ParseV(ref pData.IsPresent, v);
				break;
			case 9:
				ParseV(ref pData.IsIcon, v);
				break;
			case 10:
				ParseV(ref pData.DiscountRate, v);
				break;
			case 11:
				ParseV(ref pData.Display_No, v);
				break;
			case 12:
				ParseV(ref pData.Display_Special_No, v);
				break;
			}
		}
		// Defaults for the derived fields. The Type branches below overwrite only some of them.
		pData.Display_Level_No = -1;
		pData.Harvest_Get_Exp = 0;
		pData.Harvest_Time = 0;
		pData.Harvest_Get_Coin = 0;
		pData.UI_Route = string.Empty;
		pData.UI_Icon_Name = string.Empty;
		pData.TempNewFlag = false;
		// Types 10, 11 and 12 take a shorter path: names come from the string table, there is no
		// item attribute lookup and no special list, and the method returns early.
		if (pData.Type == 11 || pData.Type == 12 || pData.Type == 10)
		{
			// Name and description are looked up by ItemID, not by the row's own ID.
			D_string_item._Data stringData = csvLoader.m_string_item.GetData(pData.ItemID);
			if (stringData != null)
			{
				pData.ItemName = stringData.Name;
				pData.Description = stringData.Desc;
			}
			else
			{
				pData.ItemName = string.Empty;
				pData.Description = string.Empty;
			}
			// Stored before the sale check so that rows not for sale can still be found by
			// GetData.
			m_mapStr.Add(pData.ID, pData);
			if (pData.IsSale != 1)
			{
				return;
			}
			switch (pData.Type)
			{
			case 10:
			{
				// Field-by-field copy, so the list entry and the dictionary entry are different
				// objects. TempNewFlag is not copied and starts false, and the same pattern
				// repeats for every list below.
				_Data pSnowGlobeData = new _Data();
				pSnowGlobeData.ID = pData.ID;
				pSnowGlobeData.Type = pData.Type;
				pSnowGlobeData.ItemID = pData.ItemID;
				pSnowGlobeData.IsSale = pData.IsSale;
				pSnowGlobeData.Buy_Limit_Type = pData.Buy_Limit_Type;
				pSnowGlobeData.Buy_Limit_Value = pData.Buy_Limit_Value;
				pSnowGlobeData.PayType = pData.PayType;
				pSnowGlobeData.Price = pData.Price;
				pSnowGlobeData.IsPresent = pData.IsPresent;
				pSnowGlobeData.IsIcon = pData.IsIcon;
				pSnowGlobeData.DiscountRate = pData.DiscountRate;
				pSnowGlobeData.Display_No = pData.Display_No;
				pSnowGlobeData.Display_Special_No = pData.Display_Special_No;
				pSnowGlobeData.Display_Level_No = pData.Display_Level_No;
				pSnowGlobeData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
				pSnowGlobeData.Harvest_Time = pData.Harvest_Time;
				pSnowGlobeData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
				pSnowGlobeData.UI_Route = pData.UI_Route;
				pSnowGlobeData.UI_Icon_Name = pData.UI_Icon_Name;
				pSnowGlobeData.ItemName = pData.ItemName;
				pSnowGlobeData.Description = pData.Description;
				m_SnowGlobeList.Add(pSnowGlobeData);
				break;
			}
			case 11:
			{
				_Data pBackGroundData = new _Data();
				pBackGroundData.ID = pData.ID;
				pBackGroundData.Type = pData.Type;
				pBackGroundData.ItemID = pData.ItemID;
				pBackGroundData.IsSale = pData.IsSale;
				pBackGroundData.Buy_Limit_Type = pData.Buy_Limit_Type;
				pBackGroundData.Buy_Limit_Value = pData.Buy_Limit_Value;
				pBackGroundData.PayType = pData.PayType;
				pBackGroundData.Price = pData.Price;
				pBackGroundData.IsPresent = pData.IsPresent;
				pBackGroundData.IsIcon = pData.IsIcon;
				pBackGroundData.DiscountRate = pData.DiscountRate;
				pBackGroundData.Display_No = pData.Display_No;
				pBackGroundData.Display_Special_No = pData.Display_Special_No;
				pBackGroundData.Display_Level_No = pData.Display_Level_No;
				pBackGroundData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
				pBackGroundData.Harvest_Time = pData.Harvest_Time;
				pBackGroundData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
				pBackGroundData.UI_Route = pData.UI_Route;
				pBackGroundData.UI_Icon_Name = pData.UI_Icon_Name;
				pBackGroundData.ItemName = pData.ItemName;
				pBackGroundData.Description = pData.Description;
				m_BackGroundList.Add(pBackGroundData);
				break;
			}
			case 12:
			{
				_Data pMusicData = new _Data();
				pMusicData.ID = pData.ID;
				pMusicData.Type = pData.Type;
				pMusicData.ItemID = pData.ItemID;
				pMusicData.IsSale = pData.IsSale;
				pMusicData.Buy_Limit_Type = pData.Buy_Limit_Type;
				pMusicData.Buy_Limit_Value = pData.Buy_Limit_Value;
				pMusicData.PayType = pData.PayType;
				pMusicData.Price = pData.Price;
				pMusicData.IsPresent = pData.IsPresent;
				pMusicData.IsIcon = pData.IsIcon;
				pMusicData.DiscountRate = pData.DiscountRate;
				pMusicData.Display_No = pData.Display_No;
				pMusicData.Display_Special_No = pData.Display_Special_No;
				pMusicData.Display_Level_No = pData.Display_Level_No;
				pMusicData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
				pMusicData.Harvest_Time = pData.Harvest_Time;
				pMusicData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
				pMusicData.UI_Route = pData.UI_Route;
				pMusicData.UI_Icon_Name = pData.UI_Icon_Name;
				pMusicData.ItemName = pData.ItemName;
				pMusicData.Description = pData.Description;
				m_MusicList.Add(pMusicData);
				break;
			}
			}
			return;
		}
		// Type 4 skips the item attribute lookup, so its harvest and UI fields stay at the
		// defaults set above. A null lookup result likewise leaves them unchanged.
		if (pData.Type != 4)
		{
			D_item_i_attribute._Data itemData = csvLoader.m_item_i_attribute.GetData(pData.ItemID);
			if (itemData != null)
			{
				pData.Harvest_Get_Exp = itemData.Harvest_Get_Exp;
				pData.Harvest_Time = itemData.Harvest_Time;
				pData.Harvest_Get_Coin = itemData.Harvest_Get_Coin;
				pData.UI_Route = itemData.UI_Route;
				pData.UI_Icon_Name = itemData.UI_Icon_Name;
			}
		}
		// A missing string entry gives an empty ItemName and Description rather than null.
		D_string_item._Data itemStringData = csvLoader.m_string_item.GetData(pData.ItemID);
		if (itemStringData != null)
		{
			pData.ItemName = itemStringData.Name;
			pData.Description = itemStringData.Desc;
		}
		else
		{
			pData.ItemName = string.Empty;
			pData.Description = string.Empty;
		}
		// As on the shorter path, the record is indexed before any sale filter is applied.
		m_mapStr.Add(pData.ID, pData);
		// When logging is on, writes the ID, sale flag and special number of each indexed row.
		if (Util.IsLoging)
		{
			Util.Log("pData.ID : " + pData.ID + " / IsSale : " + pData.IsSale + " / pData.Display_Special_No : " + pData.Display_Special_No);
		}
		// Rows not on sale stop here and enter neither the special list nor a category list.
		if (pData.IsSale != 1)
		{
			return;
		}
		// A row can land in both the special list and its Type list. Each list receives its own
		// copy, so the Display_Level_No and TempNewFlag set later can differ between the two.
		if (pData.Display_Special_No != 0 && pData.IsSale == 1)
		{
			_Data pSpecialData = new _Data();
			pSpecialData.ID = pData.ID;
			pSpecialData.Type = pData.Type;
			pSpecialData.ItemID = pData.ItemID;
			pSpecialData.IsSale = pData.IsSale;
			pSpecialData.Buy_Limit_Type = pData.Buy_Limit_Type;
			pSpecialData.Buy_Limit_Value = pData.Buy_Limit_Value;
			pSpecialData.PayType = pData.PayType;
			pSpecialData.Price = pData.Price;
			pSpecialData.IsPresent = pData.IsPresent;
			pSpecialData.IsIcon = pData.IsIcon;
			pSpecialData.DiscountRate = pData.DiscountRate;
			pSpecialData.Display_No = pData.Display_No;
			pSpecialData.Display_Special_No = pData.Display_Special_No;
			pSpecialData.Display_Level_No = pData.Display_Level_No;
			pSpecialData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
			pSpecialData.Harvest_Time = pData.Harvest_Time;
			pSpecialData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
			pSpecialData.UI_Route = pData.UI_Route;
			pSpecialData.UI_Icon_Name = pData.UI_Icon_Name;
			pSpecialData.ItemName = pData.ItemName;
			pSpecialData.Description = pData.Description;
			if (Util.IsLoging)
			{
				Util.Log("pSpecialData : " + pSpecialData.ID);
			}
			m_SpecialItemList.Add(pSpecialData);
		}
		if (pData.IsSale != 1)
		{
			return;
		}
		// Types other than 0 to 5 match no case and get no list. Such a row is reachable only by
		// ID and, if it has a special number, from the special list.
		switch (pData.Type)
		{
		case 0:
		{
			_Data pFunctionalData = new _Data();
			pFunctionalData.ID = pData.ID;
			pFunctionalData.Type = pData.Type;
			pFunctionalData.ItemID = pData.ItemID;
			pFunctionalData.IsSale = pData.IsSale;
			pFunctionalData.Buy_Limit_Type = pData.Buy_Limit_Type;
			pFunctionalData.Buy_Limit_Value = pData.Buy_Limit_Value;
			pFunctionalData.PayType = pData.PayType;
			pFunctionalData.Price = pData.Price;
			pFunctionalData.IsPresent = pData.IsPresent;
			pFunctionalData.IsIcon = pData.IsIcon;
			pFunctionalData.DiscountRate = pData.DiscountRate;
			pFunctionalData.Display_No = pData.Display_No;
			pFunctionalData.Display_Special_No = pData.Display_Special_No;
			pFunctionalData.Display_Level_No = pData.Display_Level_No;
			pFunctionalData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
			pFunctionalData.Harvest_Time = pData.Harvest_Time;
			pFunctionalData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
			pFunctionalData.UI_Route = pData.UI_Route;
			pFunctionalData.UI_Icon_Name = pData.UI_Icon_Name;
			pFunctionalData.ItemName = pData.ItemName;
			pFunctionalData.Description = pData.Description;
			m_FunctionalList.Add(pFunctionalData);
			break;
		}
		case 1:
		{
			_Data pDecoData = new _Data();
			pDecoData.ID = pData.ID;
			pDecoData.Type = pData.Type;
			pDecoData.ItemID = pData.ItemID;
			pDecoData.IsSale = pData.IsSale;
			pDecoData.Buy_Limit_Type = pData.Buy_Limit_Type;
			pDecoData.Buy_Limit_Value = pData.Buy_Limit_Value;
			pDecoData.PayType = pData.PayType;
			pDecoData.Price = pData.Price;
			pDecoData.IsPresent = pData.IsPresent;
			pDecoData.IsIcon = pData.IsIcon;
			pDecoData.DiscountRate = pData.DiscountRate;
			pDecoData.Display_No = pData.Display_No;
			pDecoData.Display_Special_No = pData.Display_Special_No;
			pDecoData.Display_Level_No = pData.Display_Level_No;
			pDecoData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
			pDecoData.Harvest_Time = pData.Harvest_Time;
			pDecoData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
			pDecoData.UI_Route = pData.UI_Route;
			pDecoData.UI_Icon_Name = pData.UI_Icon_Name;
			pDecoData.ItemName = pData.ItemName;
			pDecoData.Description = pData.Description;
			m_DecoList.Add(pDecoData);
			break;
		}
		case 2:
		{
			_Data pFloorData = new _Data();
			pFloorData.ID = pData.ID;
			pFloorData.Type = pData.Type;
			pFloorData.ItemID = pData.ItemID;
			pFloorData.IsSale = pData.IsSale;
			pFloorData.Buy_Limit_Type = pData.Buy_Limit_Type;
			pFloorData.Buy_Limit_Value = pData.Buy_Limit_Value;
			pFloorData.PayType = pData.PayType;
			pFloorData.Price = pData.Price;
			pFloorData.IsPresent = pData.IsPresent;
			pFloorData.IsIcon = pData.IsIcon;
			pFloorData.DiscountRate = pData.DiscountRate;
			pFloorData.Display_No = pData.Display_No;
			pFloorData.Display_Special_No = pData.Display_Special_No;
			pFloorData.Display_Level_No = pData.Display_Level_No;
			pFloorData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
			pFloorData.Harvest_Time = pData.Harvest_Time;
			pFloorData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
			pFloorData.UI_Route = pData.UI_Route;
			pFloorData.UI_Icon_Name = pData.UI_Icon_Name;
			pFloorData.ItemName = pData.ItemName;
			pFloorData.Description = pData.Description;
			m_FloorList.Add(pFloorData);
			break;
		}
		case 3:
		{
			_Data pSignData = new _Data();
			pSignData.ID = pData.ID;
			pSignData.Type = pData.Type;
			pSignData.ItemID = pData.ItemID;
			pSignData.IsSale = pData.IsSale;
			pSignData.Buy_Limit_Type = pData.Buy_Limit_Type;
			pSignData.Buy_Limit_Value = pData.Buy_Limit_Value;
			pSignData.PayType = pData.PayType;
			pSignData.Price = pData.Price;
			pSignData.IsPresent = pData.IsPresent;
			pSignData.IsIcon = pData.IsIcon;
			pSignData.DiscountRate = pData.DiscountRate;
			pSignData.Display_No = pData.Display_No;
			pSignData.Display_Special_No = pData.Display_Special_No;
			pSignData.Display_Level_No = pData.Display_Level_No;
			pSignData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
			pSignData.Harvest_Time = pData.Harvest_Time;
			pSignData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
			pSignData.UI_Route = pData.UI_Route;
			pSignData.UI_Icon_Name = pData.UI_Icon_Name;
			pSignData.ItemName = pData.ItemName;
			pSignData.Description = pData.Description;
			m_SignList.Add(pSignData);
			break;
		}
		case 4:
		{
			_Data pMoneyData = new _Data();
			pMoneyData.ID = pData.ID;
			pMoneyData.Type = pData.Type;
			pMoneyData.ItemID = pData.ItemID;
			pMoneyData.IsSale = pData.IsSale;
			pMoneyData.Buy_Limit_Type = pData.Buy_Limit_Type;
			pMoneyData.Buy_Limit_Value = pData.Buy_Limit_Value;
			pMoneyData.PayType = pData.PayType;
			pMoneyData.Price = pData.Price;
			pMoneyData.IsPresent = pData.IsPresent;
			pMoneyData.IsIcon = pData.IsIcon;
			pMoneyData.DiscountRate = pData.DiscountRate;
			pMoneyData.Display_No = pData.Display_No;
			pMoneyData.Display_Special_No = pData.Display_Special_No;
			pMoneyData.Display_Level_No = pData.Display_Level_No;
			pMoneyData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
			pMoneyData.Harvest_Time = pData.Harvest_Time;
			pMoneyData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
			pMoneyData.UI_Route = pData.UI_Route;
			pMoneyData.UI_Icon_Name = pData.UI_Icon_Name;
			pMoneyData.ItemName = pData.ItemName;
			pMoneyData.Description = pData.Description;
			m_MoneyList.Add(pMoneyData);
			break;
		}
		case 5:
		{
			_Data pExteriorData = new _Data();
			pExteriorData.ID = pData.ID;
			pExteriorData.Type = pData.Type;
			pExteriorData.ItemID = pData.ItemID;
			pExteriorData.IsSale = pData.IsSale;
			pExteriorData.Buy_Limit_Type = pData.Buy_Limit_Type;
			pExteriorData.Buy_Limit_Value = pData.Buy_Limit_Value;
			pExteriorData.PayType = pData.PayType;
			pExteriorData.Price = pData.Price;
			pExteriorData.IsPresent = pData.IsPresent;
			pExteriorData.IsIcon = pData.IsIcon;
			pExteriorData.DiscountRate = pData.DiscountRate;
			pExteriorData.Display_No = pData.Display_No;
			pExteriorData.Display_Special_No = pData.Display_Special_No;
			pExteriorData.Display_Level_No = pData.Display_Level_No;
			pExteriorData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
			pExteriorData.Harvest_Time = pData.Harvest_Time;
			pExteriorData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
			pExteriorData.UI_Route = pData.UI_Route;
			pExteriorData.UI_Icon_Name = pData.UI_Icon_Name;
			pExteriorData.ItemName = pData.ItemName;
			pExteriorData.Description = pData.Description;
			m_ExteriorList.Add(pExteriorData);
			break;
		}
		}
	}

	/// <summary>
	/// Returns the dictionary entry, not a list copy, so its Display_Level_No stays -1 and
	/// TempNewFlag false whatever the sorts do. A missing ID logs an error with the runtime type
	/// name and returns null.
	/// </summary>
	public _Data GetData(int _ID)
	{
		if (!m_mapStr.ContainsKey(_ID))
		{
			Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _ID);
			return null;
		}
		return m_mapStr[_ID];
	}

	/// <summary>
	/// Linear scan over all records, including rows not for sale. When several IDs share an ItemID,
	/// the first one met in dictionary enumeration wins; no match returns null without logging.
	/// </summary>
	public _Data GetData_byItemCode(int _Item)
	{
		foreach (KeyValuePair<int, _Data> item in m_mapStr)
		{
			if (item.Value.ItemID == _Item)
			{
				return item.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Sorts first, then numbers. After sorting by display number, each of the seven lists gets
	/// Display_Level_No 10, 11, 12 and so on in that order, and every TempNewFlag is cleared.
	/// Example: Display_No values 5, 2, 9 sort to 2, 5, 9 and get 10, 11, 12.
	/// </summary>
	public void BasicSort()
	{
		// The special list sorts on its own special number; the other six lists sort on
		// Display_No.
		m_SpecialItemList.Sort(new ComparerOfDataByDisplay_Special_No());
		m_FunctionalList.Sort(new ComparerOfDataByDisplay_No());
		m_DecoList.Sort(new ComparerOfDataByDisplay_No());
		m_FloorList.Sort(new ComparerOfDataByDisplay_No());
		m_SignList.Sort(new ComparerOfDataByDisplay_No());
		m_MoneyList.Sort(new ComparerOfDataByDisplay_No());
		m_ExteriorList.Sort(new ComparerOfDataByDisplay_No());
		// Starting at 10 in each list leaves the value 1, used by LevelUpSort, below every
		// numbered entry.
		int button_level_no = 10;
		for (int i = 0; i < m_SpecialItemList.Count; i++)
		{
			m_SpecialItemList[i].Display_Level_No = button_level_no++;
			m_SpecialItemList[i].TempNewFlag = false;
		}
		button_level_no = 10;
		for (int j = 0; j < m_FunctionalList.Count; j++)
		{
			m_FunctionalList[j].Display_Level_No = button_level_no++;
			m_FunctionalList[j].TempNewFlag = false;
		}
		button_level_no = 10;
		for (int k = 0; k < m_DecoList.Count; k++)
		{
			m_DecoList[k].Display_Level_No = button_level_no++;
			m_DecoList[k].TempNewFlag = false;
		}
		button_level_no = 10;
		for (int l = 0; l < m_FloorList.Count; l++)
		{
			m_FloorList[l].Display_Level_No = button_level_no++;
			m_FloorList[l].TempNewFlag = false;
		}
		button_level_no = 10;
		for (int s = 0; s < m_SignList.Count; s++)
		{
			m_SignList[s].Display_Level_No = button_level_no++;
			m_SignList[s].TempNewFlag = false;
		}
		button_level_no = 10;
		for (int m = 0; m < m_MoneyList.Count; m++)
		{
			m_MoneyList[m].Display_Level_No = button_level_no++;
			m_MoneyList[m].TempNewFlag = false;
		}
		button_level_no = 10;
		for (int n = 0; n < m_ExteriorList.Count; n++)
		{
			m_ExteriorList[n].Display_Level_No = button_level_no++;
			m_ExteriorList[n].TempNewFlag = false;
		}
	}

	/// <summary>
	/// Resets the lists through BasicSort, then marks items whose Buy_Limit_Type is 1 and
	/// Buy_Limit_Value equals NowLevel with Display_Level_No 1 and TempNewFlag true, then re-sorts
	/// by Display_Level_No. Example with NowLevel 7: entries numbered 10, 11, 12, where the 11 has
	/// level limit 7, become 10, 1, 12. After sorting that entry is first and the others keep their
	/// Display_No order.
	/// </summary>
	public void LevelUpSort(int NowLevel)
	{
		// Calling BasicSort first clears marks left by an earlier call, so only items for NowLevel
		// end up flagged.
		BasicSort();
		for (int i = 0; i < m_SpecialItemList.Count; i++)
		{
			if (m_SpecialItemList[i].Buy_Limit_Type == 1 && m_SpecialItemList[i].Buy_Limit_Value == NowLevel)
			{
				m_SpecialItemList[i].Display_Level_No = 1;
				m_SpecialItemList[i].TempNewFlag = true;
			}
		}
		for (int j = 0; j < m_FunctionalList.Count; j++)
		{
			if (m_FunctionalList[j].Buy_Limit_Type == 1 && m_FunctionalList[j].Buy_Limit_Value == NowLevel)
			{
				m_FunctionalList[j].Display_Level_No = 1;
				m_FunctionalList[j].TempNewFlag = true;
			}
		}
		for (int k = 0; k < m_DecoList.Count; k++)
		{
			if (m_DecoList[k].Buy_Limit_Type == 1 && m_DecoList[k].Buy_Limit_Value == NowLevel)
			{
				m_DecoList[k].Display_Level_No = 1;
				m_DecoList[k].TempNewFlag = true;
			}
		}
		for (int l = 0; l < m_FloorList.Count; l++)
		{
			if (m_FloorList[l].Buy_Limit_Type == 1 && m_FloorList[l].Buy_Limit_Value == NowLevel)
			{
				m_FloorList[l].Display_Level_No = 1;
				m_FloorList[l].TempNewFlag = true;
			}
		}
		for (int m = 0; m < m_SignList.Count; m++)
		{
			if (m_SignList[m].Buy_Limit_Type == 1 && m_SignList[m].Buy_Limit_Value == NowLevel)
			{
				m_SignList[m].Display_Level_No = 1;
				m_SignList[m].TempNewFlag = true;
			}
		}
		for (int n = 0; n < m_MoneyList.Count; n++)
		{
			if (m_MoneyList[n].Buy_Limit_Type == 1 && m_MoneyList[n].Buy_Limit_Value == NowLevel)
			{
				m_MoneyList[n].Display_Level_No = 1;
				m_MoneyList[n].TempNewFlag = true;
			}
		}
		for (int num = 0; num < m_ExteriorList.Count; num++)
		{
			if (m_ExteriorList[num].Buy_Limit_Type == 1 && m_ExteriorList[num].Buy_Limit_Value == NowLevel)
			{
				m_ExteriorList[num].Display_Level_No = 1;
				m_ExteriorList[num].TempNewFlag = true;
			}
		}
		// Marked items share the value 1 and List.Sort is not stable, so their order among
		// themselves is not fixed. Unmarked items keep distinct values and therefore their earlier
		// order.
		m_SpecialItemList.Sort(new ComparerOfDataByDisplay_Level_No());
		m_FunctionalList.Sort(new ComparerOfDataByDisplay_Level_No());
		m_DecoList.Sort(new ComparerOfDataByDisplay_Level_No());
		m_FloorList.Sort(new ComparerOfDataByDisplay_Level_No());
		m_SignList.Sort(new ComparerOfDataByDisplay_Level_No());
		m_MoneyList.Sort(new ComparerOfDataByDisplay_Level_No());
		m_ExteriorList.Sort(new ComparerOfDataByDisplay_Level_No());
	}
}
