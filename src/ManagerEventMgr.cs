/*
 * Tracks a hired manager's harvest. The gap since the manager's harvest time is sampled from
 * server time and compared with the row's Harvest_Time to decide completion. It is then converted
 * into coin and exp, which are sent to the server as a middle settlement. All state is static.
 * Init loads the manager's attribute row once through Clear, Update rechecks periodically while
 * the harvest is unfinished, and Reset recomputes in the order gap, check, settle. GapUpdate,
 * Checking and Update do nothing when the row has Grade 0.
 */
using UnityEngine;

public static class ManagerEventMgr 
{
	private static bool m_IsInit = false;
	public static bool m_IsComplete = false;
	
	private static long m_GapTime = 0;
	private static long m_TempCurrentTime = 0;
	private static int m_Harvest_Coin = 0;
	private static int m_Harvest_Exp = 0;
	private static int m_TempValueA = 0;
	private static int m_TempValueB = 0;
	/// <summary>
	/// Counts Update calls, not seconds; _deltaTime is never added to it.
	/// </summary>
	private static float m_deltaTime = 0;
	
	/// <summary>
	/// Attribute row of the current manager, reloaded by Clear and Reset and read by every
	/// calculation.
	/// </summary>
	private static D_manager_attribute._Data		m_ManagerAttirbute;

    /// <summary>
    /// Baseline server time for the periodic recheck in Update; zero until the first sample.
    /// </summary>
    private static long m_TotalCurrentTime = 0;
    private static long m_TempTotalCurrentTime = 0;
	
	//현재시간 - 관리자시간 >= 관리자 수확시간
	//관리자 수확량 = (현재시간 - 관리자시간) / 카운팅 시간 * [ 관리자 1분당 수확량 * npc 수]
	
	//Current Time - Administrator Time> = Administrative Harvest time
	//Administrative Harvest = (current time - administrator time) / Counting Time * [Admin Per Minute Harvest * npc count]
	
	public static bool GetIsComplete()
	{
		return m_IsComplete;
	}
	
	public static void Init()
	{
		if( m_IsInit == false)
		{
			m_IsInit = true;
			Clear();
		
			if( Util.IsLoging )
			{
				Util.Log( "++++++(S)GetManager_ID : " + Global.m_MyManagerInfo.GetManager_ID() );
				Util.Log( "++++++(S)ManagerHarvestTime : " + Global.m_MyManagerInfo.GettimeManagerHarvestTime() );
				Util.Log( "++++++(S)GettimeManagerMiddleTime : " + Global.m_MyManagerInfo.GettimeManagerMiddleTime() );
			
				Util.Log( "++++++(csv)Harvest_Time : " + m_ManagerAttirbute.Harvest_Time );
			}
		}
	}	
	
	public static void Clear()
	{
		m_IsComplete = false;
		
		m_GapTime = 0;
		m_TempCurrentTime = 0;
		m_Harvest_Coin = 0;
		m_Harvest_Exp = 0;
		
		// m_IsUse is recomputed from the row: a nonzero Grade turns the manager on.
		m_ManagerAttirbute = csvLoader.m_manager_attribute.GetData( Global.m_MyManagerInfo.GetManager_ID() );
		
		Global.m_MyManagerInfo.m_IsUse = false;
		
		D_manager_attribute._Data pTemp = csvLoader.m_manager_attribute.GetData( Global.m_MyManagerInfo.GetManager_ID() );
		if( pTemp.Grade != 0 )
		{
			Global.m_MyManagerInfo.m_IsUse = true;
		}
		
	}
	
	public static int GetHarvest_Coin()
	{
		return m_Harvest_Coin;
	}

	public static int GetHarvest_Exp()
	{
		return m_Harvest_Exp;
	}
	
	public static void GapUpdate()
	{
		if( m_IsInit == false )
		{
			return;
		}
		if( Global.m_MyManagerInfo.m_IsUse == false )
		{
			return;
		}
		if( Global.m_MyManagerInfo.GettimeManagerMiddleTime() == 0 )
		{
			// The gap is the current server time plus elapsed ticks, minus the manager's harvest
			// time, so it grows while the game runs.
			m_TempCurrentTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
			m_GapTime =  m_TempCurrentTime - (long)Global.m_MyManagerInfo.GettimeManagerHarvestTime();
		}
		else
		{
			m_TempCurrentTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
			m_GapTime =  m_TempCurrentTime - (long)Global.m_MyManagerInfo.GettimeManagerHarvestTime();
		}
		
	}
	
	public static void Reset()
	{
		m_ManagerAttirbute = csvLoader.m_manager_attribute.GetData( Global.m_MyManagerInfo.GetManager_ID() );
		
		// Order matters: Checking needs the fresh gap, and NotCompleteAccount returns at once if
		// Checking has just marked the harvest complete.
		GapUpdate();
		
		Checking();
		
		NotCompleteAccount();
		
	}
	
	public static void NotCompleteAccount()
	{
		if( m_IsInit == false )
		{
			return;
		}
		
		if( m_IsComplete == true )
		{
			return;
		}
		
		if( Global.m_MyManagerInfo.GettimeManagerMiddleTime() == 0 )
		{
			//중간 구간 정산이 없을 때
			
			m_TempValueA = (int)m_GapTime / m_ManagerAttirbute.Count_Time;
			// Integer division counts whole periods: a gap of 150, a Count_Time of 60, a
			// Harvest_Get_Coin of 2 and 3 guests give 150/60 = 2 periods times 6, so 12 coin.
			m_TempValueB = m_ManagerAttirbute.Harvest_Get_Coin * GuestMgr.GetCurrentGuestCount();
			m_Harvest_Coin = m_TempValueA * m_TempValueB;
			
			m_TempValueA = (int)m_GapTime / m_ManagerAttirbute.Count_Time;
			m_TempValueB = m_ManagerAttirbute.Harvest_Get_Exp * GuestMgr.GetCurrentGuestCount();
			m_Harvest_Exp = m_TempValueA * m_TempValueB;
			
			Send_Middle_Calc(m_Harvest_Coin, m_Harvest_Exp, m_GapTime);
		}
		else
		{
			//중간 구간 정산이 있을 때
			int pTemp = (int) ( m_GapTime - (long)Global.m_MyManagerInfo.GettimeManagerMiddleTime() );
			
			// With a middle settlement, only the time after it is counted, and the stored middle
			// sums are added. A gap of 300, a middle time of 180 and a Count_Time of 60 give
			// 120/60 = 2 periods on top of the saved coin.
			m_TempValueA = pTemp / m_ManagerAttirbute.Count_Time;
			m_TempValueB = m_ManagerAttirbute.Harvest_Get_Coin * GuestMgr.GetCurrentGuestCount();
			m_Harvest_Coin = m_TempValueA * m_TempValueB;
			m_Harvest_Coin += Global.m_MyManagerInfo.GetMiddleSumCoin();
			
			// A zero coin total sends nothing and leaves m_Harvest_Exp at its previous value.
			if( m_Harvest_Coin == 0 )
			{
				return;
			}
			else
			{
				m_TempValueA = pTemp / m_ManagerAttirbute.Count_Time;
				m_TempValueB = m_ManagerAttirbute.Harvest_Get_Exp * GuestMgr.GetCurrentGuestCount();
				m_Harvest_Exp = m_TempValueA * m_TempValueB;
				m_Harvest_Exp += Global.m_MyManagerInfo.GetMiddleSumExp();
			}

			Send_Middle_Calc(m_Harvest_Coin, m_Harvest_Exp, m_GapTime);			
			
			
		}

	}
	
	public static void CompleteAccount() //Harvest_Time 초 째
	{
		if( m_IsInit == false )
		{
			return;
		}
		
		if( m_IsComplete == false )
		{
			return;
		}
		
		if( Global.m_MyManagerInfo.GettimeManagerMiddleTime() == 0 )
		{
			// Completion pays for the full Harvest_Time rather than the gap, so time past the
			// harvest point adds nothing.
			m_TempValueA = m_ManagerAttirbute.Harvest_Time / m_ManagerAttirbute.Count_Time;
			m_TempValueB = m_ManagerAttirbute.Harvest_Get_Coin * GuestMgr.GetCurrentGuestCount();
			m_Harvest_Coin = m_TempValueA * m_TempValueB;
			
			m_TempValueA = m_ManagerAttirbute.Harvest_Time / m_ManagerAttirbute.Count_Time;
			m_TempValueB = m_ManagerAttirbute.Harvest_Get_Exp * GuestMgr.GetCurrentGuestCount();
			m_Harvest_Exp = m_TempValueA * m_TempValueB;
			
			Send_Middle_Calc(m_Harvest_Coin, m_Harvest_Exp, m_ManagerAttirbute.Harvest_Time);
		}
		else
		{
			int pTemp = m_ManagerAttirbute.Harvest_Time - (int)Global.m_MyManagerInfo.GettimeManagerMiddleTime();
			
			m_TempValueA = pTemp / m_ManagerAttirbute.Count_Time;
			m_TempValueB = m_ManagerAttirbute.Harvest_Get_Coin * GuestMgr.GetCurrentGuestCount();
			m_Harvest_Coin = m_TempValueA * m_TempValueB;
			m_Harvest_Coin += Global.m_MyManagerInfo.GetMiddleSumCoin();
			
			if( m_Harvest_Coin == 0 )
			{
				return;
			}
			else
			{
				m_TempValueA = pTemp / m_ManagerAttirbute.Count_Time;
				m_TempValueB = m_ManagerAttirbute.Harvest_Get_Exp * GuestMgr.GetCurrentGuestCount();
				m_Harvest_Exp = m_TempValueA * m_TempValueB;
				m_Harvest_Exp += Global.m_MyManagerInfo.GetMiddleSumExp();
			}
			
			Send_Middle_Calc(m_Harvest_Coin, m_Harvest_Exp, m_ManagerAttirbute.Harvest_Time);
		}

	}
	
	public static void Send_Middle_Calc( int MiddleCoin, int MiddleExp, long Middletime)
	{
		// Sends the computed coin, the computed exp and the time they cover to the server.
		PK_CM_MANAGER_MIDDLE_CALC pPacket = new PK_CM_MANAGER_MIDDLE_CALC();
		pPacket.iMiddleSumCoin = MiddleCoin;
		pPacket.iMiddleSumExp = MiddleExp;
		pPacket.timeManagerMiddleTime = Middletime;
		pPacket.Send();
		pPacket = null ;			
   }
	
	//true 완료, false 비완료
	public static void Checking()
	{
		// Sets m_IsComplete from the gap and reports it to GuestMgr; once the harvest is complete,
		// it only repeats that report. Reaching Harvest_Time runs CompleteAccount right away.
		if( m_IsInit == false )
		{
			return;
		}
		
		if( Global.m_MyManagerInfo.m_IsUse == false )
		{
			return;
		}
		
		if( m_IsComplete )
		{
			GuestMgr.CheckingComplete(true);
			return;
		}		
		
		//아직 1번도 정산을 할 수 없지요!!! 이건 중간 초기화를 하지 않은 경우
		if( Global.m_MyManagerInfo.GettimeManagerMiddleTime() == 0 )
		{
			
			if( m_GapTime >= m_ManagerAttirbute.Harvest_Time )
			{
				//정산이 없는 수확때만
				m_IsComplete = true;
				// In this branch only, the gap is clamped to the harvest period.
				m_GapTime = m_ManagerAttirbute.Harvest_Time ;
				//중간 구간 정산및 서버와 재 동기화 절차를 걸친다.
				CompleteAccount();			
			}
			else
			{
				m_IsComplete = false;
			}
			
		}
		else
		{
			//중간 구간 정산시마다
			if( m_GapTime >= m_ManagerAttirbute.Harvest_Time )
			{
				m_IsComplete = true;
				
				//중간 구간 정산및 서버와 재 동기화 절차를 걸친다.
				CompleteAccount();
				
				
			}
			else
			{
				m_IsComplete = false;
			}
		}
		GuestMgr.CheckingComplete(m_IsComplete);
		
	}
	

	public static void Update(float _deltaTime)
	{
		if( m_IsInit == true && Global.m_MyManagerInfo.m_IsUse == true )
		{
			// Every 20 calls, server time is sampled. The first sample sets the baseline; later
			// ones trigger a recheck once 120 or more units have passed since it, and only while
			// the harvest is unfinished.
			m_deltaTime ++;
			if( m_deltaTime >= 20.0f )
			{
				if( m_TotalCurrentTime == 0 )
				{
					m_TotalCurrentTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
				}
				else
				{
					m_TempTotalCurrentTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
					if( ( m_TempTotalCurrentTime - m_TotalCurrentTime ) >= 120 )
					{
						m_TotalCurrentTime = m_TempTotalCurrentTime;
						if( m_IsComplete == false)
						{
							GapUpdate();
							Checking();
							NotCompleteAccount();
						}
					}
				}
				
				m_deltaTime = 0f;
				
			}
		}
		
	}

	public static float	GetRemainTime()
	{
		// Returns the fraction of the harvest period elapsed, not the time left: a gap of 150 with
		// a Harvest_Time of 600 gives 0.25, and completion always gives 1.0.
		if( m_IsComplete == true )
		{
			return 1.0f;
		}
		else
		{
		  return (float)m_GapTime / (float)m_ManagerAttirbute.Harvest_Time;
		}

	}
	
	
}
