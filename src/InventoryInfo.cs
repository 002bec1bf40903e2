/*
 * Holds one inventory category's items as a list of InventoryData records. AddData fills the list,
 * DelData removes from it, and Sort orders it newest first through ComparerOfInputTime. Init must
 * run before any list method, since m_Data stays null until then; calling Init again keeps the
 * existing list.
 */
using System;
using System.Collections.Generic;

public class InventoryData
{
	public int  		    m_iInvenKey;
	public int 				m_iItemID;
	public long 			m_i64InputTime;
	public byte 			m_byEquipFlag;
	public byte 			m_IsNew;
	public byte     m_Scale;
}
public class ComparerOfInputTime : IComparer<InventoryData>
{
	/// <summary>
	/// Newest first.
	/// </summary>
	public int Compare(InventoryData x, InventoryData y)
	{
		// Equal input times return 0, and List.Sort is not stable, so items with the same time may
		// end up in any order.
		if (x.m_i64InputTime > y.m_i64InputTime)
			return -1;
		else if (x.m_i64InputTime == y.m_i64InputTime)
			return 0;
		else
			return 1;
	}
}

public class InventoryInfo
{
	public enum InvenTypeEnum
	{
		Interior_InvenTypeEnum = 0,
		Exterior_InvenTypeEnum = 1,
		Glove_InvenTypeEnum	   = 2,
		Music_InvenTypeEnum    = 3,
		Background_InvenTypeEnum = 4,
	};
	
	public byte 					m_byInvenType;	//입히는 부위
	public byte 					m_byOpenInvenCnt; // 현재 오픈되어 있는 인벤의 갯수
	
	public List<InventoryData>		 m_Data;
	
	private byte 		m_MaxCount;
	private bool		m_IsInit = false;
	public bool			m_CompleteLoading = false;
	
	public InventoryInfo() {}
	public void Init()
	{
		if( false == m_IsInit )
		{			
			m_IsInit = true;
			
			m_Data = new List<InventoryData>();
		}
	}
	public int MaxCount()
	{
		// Returns the number of items held, not the category capacity given by GetMaxCount.
		return m_Data.Count;
	}
	
	public void Sort()
	{
		m_Data.Sort(new ComparerOfInputTime());
	}
	
	public byte GetMaxCount()
	{
		// Capacity by category is 50 for interior and exterior, 20 for glove, music and
		// background, and 0 for any other type value.
		byte pbyResult = 0 ;
		switch(m_byInvenType)
		{
			case (byte) InvenTypeEnum.Interior_InvenTypeEnum:
				pbyResult = 50;
				break;
			case (byte)InvenTypeEnum.Exterior_InvenTypeEnum:
				pbyResult = 50;
				break;
			case (byte) InvenTypeEnum.Glove_InvenTypeEnum:
				pbyResult = 20;
                break;
            case (byte)InvenTypeEnum.Music_InvenTypeEnum:
                pbyResult = 20;
                break;
            case (byte)InvenTypeEnum.Background_InvenTypeEnum:
                pbyResult = 20;
                break;
        }
		
		return pbyResult;
		
	}
	
	public void Clear()
	{
		if( Util.IsLoging ) 
		{
			Util.Log("InventoryData Clear()");
		}
		m_Data.Clear();
		// The open-slot count and loading flag are reset too, so they stay at their defaults until
		// SetBasicData runs again.
		m_byOpenInvenCnt = 0;
		m_CompleteLoading = false;
	}
	
	public void SetBasicData(byte _byInvenType, byte _byOpenInvenCnt, bool _CompleteLoading)
	{
		if( Util.IsLoging )
		{
		   Util.Log("+++++++++++SetBasicData _byInvenType : " +_byInvenType + " / _byOpenInvenCnt : " + _byOpenInvenCnt +  " / _CompleteLoading : " + _CompleteLoading);
        }		
		m_byInvenType = _byInvenType;
		m_byOpenInvenCnt = _byOpenInvenCnt;
		m_CompleteLoading = _CompleteLoading;
		
	}
	
	public void AddData(int _iInvenKey , int _iItemID, long _i64InputTime, byte _byEquipFlag, byte IsNew, byte _Scale)
	{
		InventoryData	pData = new InventoryData();
		pData.m_iInvenKey = _iInvenKey;
		pData.m_iItemID = _iItemID;
		pData.m_i64InputTime = _i64InputTime;
		pData.m_byEquipFlag = _byEquipFlag;
		pData.m_IsNew = IsNew;
		pData.m_Scale = _Scale;
		m_Data.Add(pData);
	}
	
	public void DelData(int _iInvenKey, int _iItemID)
	{		
		// Only the first item matching both key and item id is removed; no match leaves the list
		// unchanged.
		for( int i = 0; i < m_Data.Count; i ++ )
		{
			if( m_Data[i].m_iItemID == _iItemID && m_Data[i].m_iInvenKey == _iInvenKey )
			{
				m_Data.RemoveAt(i);
				return;
			}
		}
	}
}
