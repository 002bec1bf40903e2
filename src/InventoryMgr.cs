using System.Collections.Generic;

/// <summary>
/// The five inventories, one InventoryInfo per eInvenType. Each lists its items (newest first), then
/// one empty cell (key -1) per open slot not in use, then one add cell (key -2) while the capacity
/// allows opening more; MaxCount and GetData count those cells, GetDataCount only the items.
/// </summary>
public static class InventoryMgr
{
	public const int Count_Of_Type = 5;
	public const int Key_Empty = -1;
	public const int Key_Add = -2;

	public static InventoryInfo[] m_Inven = null;

	static InventoryData m_EmptyCell = new InventoryData();
	static InventoryData m_AddCell = new InventoryData();

	/// <summary>
	/// Creates the inventories once; later calls keep what they hold.
	/// </summary>
	public static void Init()
	{
		m_EmptyCell.m_iInvenKey = Key_Empty;
		m_AddCell.m_iInvenKey = Key_Add;

		if (null != m_Inven)
			return;

		m_Inven = new InventoryInfo[Count_Of_Type];
		for (int i = 0; i < Count_Of_Type; i++)
		{
			m_Inven[i] = new InventoryInfo();
			m_Inven[i].Init();
			m_Inven[i].m_byInvenType = (byte)i;
		}
	}

	/// <summary>
	/// Empties every inventory, so each one loads again from the server.
	/// </summary>
	public static void Clear()
	{
		Init();
		for (int i = 0; i < Count_Of_Type; i++)
			m_Inven[i].Clear();
	}

	public static InventoryInfo Get(int _Type)
	{
		Init();
		return m_Inven[_Type];
	}

	public static bool IsCompleteLoad(byte _Type)
	{
		return Get(_Type).m_CompleteLoading;
	}

	/// <summary>
	/// Items, then the empty cells, then the add cell: the cells the inventory panel pages through.
	/// </summary>
	public static int MaxCount(byte _Type)
	{
		return GetDataCount(_Type) + Count_Of_Empty(_Type) + (IsAddAble(_Type) ? 1 : 0);
	}

	public static int GetDataCount(int _Type)
	{
		return Get(_Type).MaxCount();
	}

	/// <summary>
	/// The item at the index, or past the items the shared empty / add cell; null past MaxCount.
	/// </summary>
	public static InventoryData GetData(int _Type, int _Index)
	{
		InventoryInfo p = Get(_Type);
		int count = p.MaxCount();
		if (_Index < count)
			return p.m_Data[_Index];

		if (_Index < count + Count_Of_Empty(_Type))
			return m_EmptyCell;

		if (_Index == count + Count_Of_Empty(_Type) && IsAddAble(_Type))
			return m_AddCell;

		return null;
	}

	public static void ClearNew(byte _Type, int _Index)
	{
		InventoryInfo p = Get(_Type);
		if (_Index < p.MaxCount())
			p.m_Data[_Index].m_IsNew = 0;
	}

	public static bool IsNewItem(byte _Type)
	{
		foreach (InventoryData data in Get(_Type).m_Data)
		{
			if (data.m_IsNew != 0)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Marks the item as the one in use; the others of the inventory are no longer in use.
	/// </summary>
	public static void UseData(byte _Type, int _InvenKey, int _ItemID)
	{
		foreach (InventoryData data in Get(_Type).m_Data)
		{
			if (data.m_iInvenKey == _InvenKey && data.m_iItemID == _ItemID)
				data.m_byEquipFlag = 1;
			else
				data.m_byEquipFlag = 0;
		}
	}

	public static void DelData(byte _Type, int _InvenKey, int _ItemID)
	{
		Get(_Type).DelData(_InvenKey, _ItemID);
	}

	public static void Sort(eInvenType _Type)
	{
		Get((int)_Type).Sort();
	}

	static int Count_Of_Empty(int _Type)
	{
		InventoryInfo p = Get(_Type);
		int empty = p.m_byOpenInvenCnt - p.MaxCount();
		return empty > 0 ? empty : 0;
	}

	static bool IsAddAble(int _Type)
	{
		InventoryInfo p = Get(_Type);
		return p.m_CompleteLoading && p.m_byOpenInvenCnt < p.GetMaxCount();
	}
}
