/*
 * Builds the fast harvest, fast building and upgrade requests for cooking and interior objects.
 * Each constructor stamps the local user's key and creates an empty BaseTileInfo, so the tile info
 * is never null when Send writes it. Send writes the user index, then the object key, then the
 * tile info. The fast requests add the harvest time at the end.
 */
using System;



public class PK_CM_COOK_FAST_HARVEST :PACKET
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// Written as an int, whatever its name suggests.
	/// </summary>
	public int m_i64MePaObject_Key;
	public int m_iCookID;
	public BaseTileInfo m_cBaseInfo;
	public Int64 i64HarvestTime;

	public PK_CM_COOK_FAST_HARVEST()			
	{
		ptcl = (int)PROTOCOL.CM_COOK_FAST_HARVEST;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()		
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref m_i64MePaObject_Key);
		SetData (ref m_iCookID);
		// For cooking, the cook id comes between the object key and the tile info.
		SetData (ref m_cBaseInfo);
		// The Int64 harvest time is always the last field written.
		SetData (ref i64HarvestTime);
		
		Release_REQ (ref NetMgr.m_pServer);
	}
}

public class PK_CM_INTERIOR_FAST_BUILDING :PACKET
{
	public CUserIndex m_cUserIdx;

	/// <summary>
	/// The fast building and fast harvest requests share the same field layout and differ only in
	/// their protocol ids.
	/// </summary>
	public int m_i64CoopObject_Key;
	public BaseTileInfo m_cBaseInfo;
	public Int64 i64HarvestTime;
	
	public PK_CM_INTERIOR_FAST_BUILDING()			
	{
		ptcl = (int)PROTOCOL.CM_INTERIOR_FAST_BUILDING;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()		
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref m_i64CoopObject_Key);
		SetData (ref m_cBaseInfo);
		SetData (ref i64HarvestTime);
		
		Release_REQ (ref NetMgr.m_pServer);
	}
}

public class PK_CM_INTERIOR_FAST_HARVEST :PACKET
{
	public CUserIndex m_cUserIdx;
	
	public int m_i64CoopObject_Key;
	public BaseTileInfo m_cBaseInfo;
	public Int64 i64HarvestTime;
	public PK_CM_INTERIOR_FAST_HARVEST()			
	{
		ptcl = (int)PROTOCOL.CM_INTERIOR_FAST_HARVEST;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()		
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref m_i64CoopObject_Key);
		SetData (ref m_cBaseInfo);
		SetData (ref i64HarvestTime);

		Release_REQ (ref NetMgr.m_pServer);
	}
}

public class PK_CM_INTERIOR_UPGRADE :PACKET
{
	public CUserIndex m_cUserIdx;
	
	public byte m_byInteriorType;
	public int m_i64Object_Key;
	public BaseTileInfo m_cBaseInfo;

	public PK_CM_INTERIOR_UPGRADE()			
	{
		ptcl = (int)PROTOCOL.CM_INTERIOR_UPGRADE;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		m_cBaseInfo = new BaseTileInfo();
		
	}

	public override void Send()		
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		// For the upgrade request, the interior type byte comes before the object key, and no
		// harvest time follows.
		SetData (ref m_byInteriorType);
		SetData (ref m_i64Object_Key);
		SetData (ref m_cBaseInfo);

		Release_REQ (ref NetMgr.m_pServer);
	}
}
