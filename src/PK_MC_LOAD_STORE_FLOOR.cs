/*
 * Loads one page of floor tiles. The constructor reads ten fixed slots, each holding a key and
 * tile info. Process adds the first m_CurArrayCnt slots as buildings with scale 3, in the
 * Producing animation state. A full page requests the next floor page; a shorter one requests wall
 * page 1.
 */
using System;
using UnityEngine;

public class PK_MC_LOAD_STORE_FLOOR : PACKET 
{
	public byte m_AnsCode;
	public Int32 m_Move_UserKey;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	CStoreFloorTile[] cStoreFloorTile;
	
	public PK_MC_LOAD_STORE_FLOOR(ref PACKET data) 
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);  		
		GetData( out m_Move_UserKey);	
		GetData( out byPageNum);
		GetData( out m_CurArrayCnt); 		

		// All ten slots are parsed whatever the count, so the reader stays aligned with the fixed
		// payload.
		cStoreFloorTile = new CStoreFloorTile[10];

		for(int i=0; i<10; i++ )
		{
			cStoreFloorTile[i] = new CStoreFloorTile();
			GetData( out cStoreFloorTile[i].m_UKey);
			GetData( out cStoreFloorTile[i].m_BaseTileInfo);
		}
		Release_ANS();
	}

	public override void Process() 
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode+
			                    "\nClientCount: "+BuildingMgr.GetCountOf(eDbType.Floor)+
			                    "\nReceiveCount: "+m_CurArrayCnt+
			                    "\nbyPageNum :" + byPageNum
			         );
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl,m_AnsCode);
			return;
		}


		for(int i=0; i< m_CurArrayCnt; i++ )
		{	
			CStoreFloorTile info = cStoreFloorTile[i];
			int iUKey = info.m_UKey;
			int iItemID = info.m_BaseTileInfo.m_Item_ID;
			byte byDir = info.m_BaseTileInfo.m_byDir;

			short sPosX = info.m_BaseTileInfo.m_sPosX;
			short sPosY = info.m_BaseTileInfo.m_sPosY;
			// The tile position from BaseTileInfo becomes the grid index passed by ref to
			// BuildingMgr.Add, together with the item ID, direction and key.
			Point SelTileIndex = new Point(sPosX,sPosY);

			BuildingData writeDB = BuildingMgr.Add(iItemID,ref SelTileIndex,byDir,iUKey,(byte)3);
			
			writeDB.SetAniState(BuildingType.eAniState.Producing);
		}

		UiMain.Refresh(eUI.Loading);

		// A count below ten marks the last page; for example, count 7 on page 2 moves on to walls.
		if(m_CurArrayCnt!=10)
		{	NetworkCheckingMgr.SetReceveInfo(this.ptcl);
			PK_CM_LOAD_STORE_WALL msg0 = new PK_CM_LOAD_STORE_WALL();
			msg0.Send( 1 );
			msg0 =null;
		}
		else
		{
			PK_CM_LOAD_STORE_FLOOR msg = new PK_CM_LOAD_STORE_FLOOR();
			msg.Send( (byte) (this.byPageNum+1));
			msg =null;
		}
	}
}
