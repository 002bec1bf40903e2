using System;
using UnityEngine;

/// <summary>
/// One page of one inventory: the slots open and up to 10 items. Page 1 starts the inventory anew; a
/// full page asks for the next one; the last page completes the load, sorts it and draws the panel,
/// after which the server may forget the new marks that the panel has shown.
/// </summary>
public class PK_MC_INVEN_LOAD : PACKET
{
	public byte m_AnsCode;
	public byte byInvenType;
	public byte byPageNum;
	public byte byOpenInvenCnt;
	public byte m_CurArrayCnt;

	InventoryData[] m_Data;

	public PK_MC_INVEN_LOAD(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byInvenType);
		GetData( out byPageNum);
		GetData( out byOpenInvenCnt);
		GetData( out m_CurArrayCnt);

		// All 10 slots are read so the stream stays aligned; only m_CurArrayCnt of them are items.
		m_Data = new InventoryData[10];
		for(int i=0; i<10; i++)
		{
			m_Data[i] = new InventoryData();
			GetData( out m_Data[i].m_iInvenKey);
			GetData( out m_Data[i].m_iItemID);
			GetData( out m_Data[i].m_i64InputTime);
			GetData( out m_Data[i].m_byEquipFlag);
			GetData( out m_Data[i].m_IsNew);
			GetData( out m_Data[i].m_Scale);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n byInvenType: " + (eInvenType)byInvenType +
			         "\n byPageNum: " + byPageNum +
			         "\n byOpenInvenCnt: " + byOpenInvenCnt +
			         "\n count: " + m_CurArrayCnt);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		InventoryInfo info = InventoryMgr.Get(byInvenType);
		if (byPageNum == 1)
			info.Clear();

		for(int i=0; i<m_CurArrayCnt; i++)
		{
			InventoryData d = m_Data[i];
			info.AddData(d.m_iInvenKey, d.m_iItemID, d.m_i64InputTime, d.m_byEquipFlag, d.m_IsNew, d.m_Scale);
		}

		bool isLast = (m_CurArrayCnt != 10);
		info.SetBasicData(byInvenType, byOpenInvenCnt, isLast);

		if (!isLast)
		{
			PacketSendMgr.Send_PK_CM_INVEN_LOAD(byInvenType, (byte)(byPageNum + 1));
			return;
		}

		InventoryMgr.Sort((eInvenType)byInvenType);

		if (UiMain.Get_IsShowing(eUI.Inven_UI))
		{
			UiMain.InvenSetting();
			PacketSendMgr.Send_PK_CM_RESETNEW_INVEN(byInvenType);
		}
	}
}
