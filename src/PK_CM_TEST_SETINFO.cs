/*
 * Builds a request that sends the local user index followed by exp, coin and candy values, each
 * written as an Int64.
 */
using System;
public class PK_CM_TEST_SETINFO :PACKET
{
	public CUserIndex		cUserIdx;			
	public Int64			i64Exp;	
	public Int64			i64Coin;	
	public Int64			i64Candy;
	public PK_CM_TEST_SETINFO()			
	{
		ptcl = (int)PROTOCOL.CM_TEST_SETINFO;		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
	}

	public override void Send()		
	{
		Initialize_REQ ();		
		SetData (ref cUserIdx);
		SetData (ref i64Exp);
		SetData (ref i64Coin);
		SetData (ref i64Candy);			
		Release_REQ (ref NetMgr.m_pServer);		
	}
}
