/*
 * Queues shop item ids and works through them one at a time against a separate server, driven by
 * repeated calls to Update. While the queue holds items, Update acts on every 31st call. In the
 * None state it connects and sends a connect packet. In the Connect state it sends a buy request
 * for the head item. Del closes the connection, returns to None and drops the head item, so the
 * next tick starts on the following one.
 */
using UnityEngine;
using System.Collections.Generic;

public static class CheckkingDrateRelMgr
{
	/// <summary>
	/// Update sends a buy request only when this holds Connect, a value this class never assigns
	/// itself.
	/// </summary>
	public static CheckkingDrateRelMgrState m_State;
	public static long deltatime;
	public static List <int> m_ShopItemList = new List <int> ();	
	public static long m_TotalCurrentTime = 0;
	public static long m_TempTotalCurrentTime = 0;
	
	public enum CheckkingDrateRelMgrState
	{
		None_CheckkingDrateRelMgrState,
		Wait_Connect_CheckkingDrateRelMgrState,
		Connect_CheckkingDrateRelMgrState,
		Wait_BuyItem_CheckkingDrateRelMgrState,
		
		MAX_COUNT,
	}
	
	static bool IsInit = false;
	/// <summary>
	/// Only the first call clears the queue. Later calls keep queued items and reset just the state
	/// and the tick counter.
	/// </summary>
	public static void Init ()
	{
		if(!IsInit == true)
		{
		
			m_ShopItemList.Clear ();	
			
			m_State = CheckkingDrateRelMgrState.None_CheckkingDrateRelMgrState;
			deltatime = 0;	
			
			IsInit = true;
		}
		else
		{
			m_State = CheckkingDrateRelMgrState.None_CheckkingDrateRelMgrState;
			deltatime = 0;
		}
	}
	
	/// <summary>
	/// Appends at the tail with no duplicate check, so the same item queued twice is requested
	/// twice, in order.
	/// </summary>
	public static void Set (int ShopItem)
	{
		if (Util.IsLoging)
			Util.Log ("++++++++++ CheckkingDrateRelMgr : Set : " + ShopItem);
		
		m_ShopItemList.Add (ShopItem);
	}
	
	/// <summary>
	/// Removes only the head item, and leaves the list alone when it is empty.
	/// </summary>
	public static void Del ()
	{
		if (Util.IsLoging)
			Util.Log ("++++++++++Del");
		
		DrateRelNetMgr.DisConnect ();
		
		m_State = CheckkingDrateRelMgrState.None_CheckkingDrateRelMgrState;	
		if (m_ShopItemList.Count != 0)
			m_ShopItemList.RemoveAt (0);
	}
	
	public static void Update ()
	{		
		if (m_ShopItemList.Count != 0)
		{			
			deltatime ++;
			// The counter resets after passing 30, so the body runs once per 31 calls. Calls 1 to
			// 30 raise it to 30, and call 31 makes it 31, which passes the test.
			if (deltatime > 30)
			{
				deltatime = 0;
				
				// The first run records a time and does nothing else. Nothing here sets it back to
				// zero, so every later run takes the else branch.
				if (m_TotalCurrentTime == 0)
				{
					m_TotalCurrentTime = Global.GetServerTime () + (long)Global.GetElpasedTick ();
				}
				else
				{
					m_TempTotalCurrentTime = Global.GetServerTime () + (long)Global.GetElpasedTick ();
					
					if (m_State == CheckkingDrateRelMgrState.None_CheckkingDrateRelMgrState)
					{
						bool ret = DrateRelNetMgr.Connect_ReTry (Global.GetRalraTiaServerIP (), Global.GetRalraTiaServerPort ());
						
						if (Util.IsLoging)
							Util.Log ("++++++++++ DrateRelServer Connect : IP : " + Global.GetRalraTiaServerIP () + " / Port : " + Global.GetRalraTiaServerPort ());
						
						if (ret == true)
						{
							PK_PG_CS_CONNECT Packet_CST = new PK_PG_CS_CONNECT ();
							Packet_CST.Send ();
							Packet_CST = null;
							
							m_State = CheckkingDrateRelMgrState.Wait_Connect_CheckkingDrateRelMgrState;
						}
						else
						{
							if (Util.IsLoging)
								Util.Log ("++++++++++ DrateRelServer DisConnect");
							
							// A failed connect drops the head item through Del, so that item is
							// not tried again.
							Del ();
						}
					}
					else if (m_State == CheckkingDrateRelMgrState.Connect_CheckkingDrateRelMgrState)
					{
						if (Util.IsLoging)
							Util.Log ("PK_PG_CS_BUY_ITEM_REQ_V4  wait");
						
						PK_PG_CS_BUY_ITEM_REQ_V4 Packet_CST = new PK_PG_CS_BUY_ITEM_REQ_V4 ();				
						
						// The item stays at the head until Del removes it.
						Packet_CST.Send (m_ShopItemList [0]);
						Packet_CST = null;
						
						m_State = CheckkingDrateRelMgrState.Wait_BuyItem_CheckkingDrateRelMgrState;
					}
				}
			}
		}
	}
}
