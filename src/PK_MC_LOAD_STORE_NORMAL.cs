/*
 * Loads one page of normal objects. The constructor reads ten fixed slots, each with a key, tile
 * info and scale. Process adds the first m_CurArrayCnt slots as buildings in the Producing
 * animation state. A full page requests the next normal page; a shorter page ends the load and
 * sends a chef state request.
 */
using System;
using UnityEngine;

public class PK_MC_LOAD_STORE_NORMAL : PACKET 
{
	public byte m_AnsCode;
    public Int32 m_Move_UserKey;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	CStoreNormalObject[] cStoreNormalObject;
	
	public PK_MC_LOAD_STORE_NORMAL(ref PACKET data) 
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);  		
		GetData( out m_Move_UserKey);	
		GetData( out byPageNum);
		GetData( out m_CurArrayCnt); 		

		// Ten slots are always read so the reader stays aligned; m_CurArrayCnt says how many of
		// them are valid.
		cStoreNormalObject = new CStoreNormalObject[10];

		for(int i=0; i<10; i++ )
		{
			cStoreNormalObject[i] = new CStoreNormalObject();
			GetData( out cStoreNormalObject[i].m_UKey);
			GetData( out cStoreNormalObject[i].m_BaseTileInfo);
			GetData( out cStoreNormalObject[i].m_byScale);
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

		for(int i=0; i< m_CurArrayCnt; i++ )
		{		
			
			CStoreNormalObject info = cStoreNormalObject[i];
			int iUKey = info.m_UKey;
			int iItemID = info.m_BaseTileInfo.m_Item_ID;
			byte byDir = info.m_BaseTileInfo.m_byDir;

			short sPosX = info.m_BaseTileInfo.m_sPosX;
			short sPosY = info.m_BaseTileInfo.m_sPosY;
			Point SelTileIndex = new Point(sPosX,sPosY);

			// Unlike the floor handler, each object keeps the scale given in its own record.
			BuildingData writeDB = BuildingMgr.Add(iItemID,ref SelTileIndex,byDir,iUKey,info.m_byScale);

			writeDB.SetAniState(BuildingType.eAniState.Producing);
									
		}

		UiMain.Refresh(eUI.Loading);

		// A count of 10 continues with page byPageNum + 1; for example, page 1 with ten items asks
		// for page 2.
		if(m_CurArrayCnt!=10)
		{	
			NetworkCheckingMgr.SetReceveInfo(this.ptcl);
			PK_CM_LOAD_CHEF_STATE msg0 = new PK_CM_LOAD_CHEF_STATE();
			msg0.Send();//==== 쉐프의 에너지 상태 확인
			msg0 =null;
		}
		else
		{
			PK_CM_LOAD_STORE_NORMAL msg = new PK_CM_LOAD_STORE_NORMAL();
			msg.Send( (byte) (this.byPageNum+1));
			msg =null;
		}
	}
}
