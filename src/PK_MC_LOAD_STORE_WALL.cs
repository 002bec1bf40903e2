/*
 * Loads one page of wall objects using the same fixed ten-slot layout as normal objects: key, tile
 * info and scale. Process adds the valid slots as Producing buildings. It then requests the next
 * wall page, or normal-object page 1 when the page holds fewer than ten.
 */
using System;
using UnityEngine;

public class PK_MC_LOAD_STORE_WALL : PACKET 
{
	public byte m_AnsCode;
    public Int32 m_Move_UserKey;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	CStoreWallObject[] cStoreWallObject;
	
	public PK_MC_LOAD_STORE_WALL(ref PACKET data) 
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);  		
		GetData( out m_Move_UserKey);	
		GetData( out byPageNum);
		GetData( out m_CurArrayCnt); 		

		// Slots beyond m_CurArrayCnt are still read so the payload offset stays correct.
		cStoreWallObject = new CStoreWallObject[10];

		for(int i=0; i<10; i++ )
		{
			cStoreWallObject[i] = new CStoreWallObject();
			GetData( out cStoreWallObject[i].m_UKey);
			GetData( out cStoreWallObject[i].m_BaseTileInfo);
			GetData( out cStoreWallObject[i].m_byScale);
		}
		Release_ANS();
	}

	public override void Process() 
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode+
			                    ", count: "+m_CurArrayCnt+ 
			                    ", byPageNum: " + byPageNum);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl,m_AnsCode);
			return;
		}

		// A failure code returns before this loop, so nothing from a failed page is added.
		for(int i=0; i< m_CurArrayCnt; i++ )
		{		
			
			CStoreWallObject info = cStoreWallObject[i];
			int iUKey = info.m_UKey;
			int iItemID = info.m_BaseTileInfo.m_Item_ID;
			byte byDir = info.m_BaseTileInfo.m_byDir;

			short sPosX = info.m_BaseTileInfo.m_sPosX;
			short sPosY = info.m_BaseTileInfo.m_sPosY;
			Point SelTileIndex = new Point(sPosX,sPosY);

			BuildingData writeDB = BuildingMgr.Add(iItemID,ref SelTileIndex,byDir,iUKey,info.m_byScale);

			writeDB.SetAniState(BuildingType.eAniState.Producing);		
		}

		UiMain.Refresh(eUI.Loading);

		// NetworkCheckingMgr receives this packet only on the final wall page, not on the pages
		// before it.
		if(m_CurArrayCnt!=10)
		{	NetworkCheckingMgr.SetReceveInfo(this.ptcl);
			PK_CM_LOAD_STORE_NORMAL msg0 = new PK_CM_LOAD_STORE_NORMAL();
			msg0.Send( 1 );
			msg0 =null;
		}
		else
		{
			PK_CM_LOAD_STORE_WALL msg = new PK_CM_LOAD_STORE_WALL();
			msg.Send( (byte) (this.byPageNum+1));
			msg =null;
		}
	}
}
