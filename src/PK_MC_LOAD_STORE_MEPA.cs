/*
 * Loads one page of MePa objects. The constructor reads ten fixed slots and then ten show-picture
 * flags. For each valid record, Process registers its picture flag, adds its building, and sets
 * menu, harvest time, state and owner, adding a MePa effect where one is active. A full page
 * requests the next MePa page. A shorter page first disables MePa buildings when visiting a
 * friend's house where MePa is not allowed, then requests coop page 1.
 */
using System;
using UnityEngine;

public class PK_MC_LOAD_STORE_MEPA : PACKET 
{
	public byte m_AnsCode;
    public Int32 m_Move_UserKey;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	CStoreMePaObject[] cStoreMePaObject;
	
	public byte[] byShow_Picture_Flag;
	
	public PK_MC_LOAD_STORE_MEPA(ref PACKET data) 
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);  		
		GetData( out m_Move_UserKey);	
		GetData( out byPageNum);
		GetData( out m_CurArrayCnt); 		

		cStoreMePaObject = new CStoreMePaObject[10];

		for(int i=0; i<10; i++ )
		{
			cStoreMePaObject[i] = new CStoreMePaObject();

			GetData( out cStoreMePaObject[i].m_UKey);
			GetData( out cStoreMePaObject[i].m_BaseTileInfo);
		
			GetData( out cStoreMePaObject[i].m_byScale);
			GetData( out cStoreMePaObject[i].m_iMenu_ID);
			GetData( out cStoreMePaObject[i].m_iMePa_UserKey);
			GetData( out cStoreMePaObject[i].m_byMePa_State);			
			GetData( out cStoreMePaObject[i].m_timeHarvestTime);

			GetData( out cStoreMePaObject[i].m_byPictureFlag);
		}



		byShow_Picture_Flag = new byte[10];
		for(int a=0;a< 10;a++)
		{
			byShow_Picture_Flag[a] = 0;
			GetData(out byShow_Picture_Flag[a]);
		}


		Release_ANS();
	}

	public override void Process() 
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode +	                    
			                    "\n count: "+m_CurArrayCnt+
			                    "\n byPageNum: "+byPageNum);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl,m_AnsCode);
			return;
		}


		for(int i=0; i< m_CurArrayCnt; i++ )
		{			
			CStoreMePaObject info = cStoreMePaObject[i];
			Global.m_FriendPictureURLMgr.Add(info.m_UKey,info.m_byPictureFlag,byShow_Picture_Flag[i]);

			int iUKey = info.m_UKey;
			int iItemID = info.m_BaseTileInfo.m_Item_ID;
			byte byDir = info.m_BaseTileInfo.m_byDir;

			short sPosX = info.m_BaseTileInfo.m_sPosX;
			short sPosY = info.m_BaseTileInfo.m_sPosY;
			Point SelTileIndex = new Point(sPosX,sPosY);

			BuildingData writeDB = BuildingMgr.Add(iItemID,ref SelTileIndex,byDir,iUKey,info.m_byScale);
			// A nonzero menu ID sets the build state to Producing; menu 0 keeps Normal.
			eBS_ByServer bs_ = eBS_ByServer._0_Normal;
			if(info.m_iMenu_ID!=0)
			{
				bs_ = eBS_ByServer._2_Producing;
			}

			writeDB.Set_Info(
						info.m_iMenu_ID,
						info.m_timeHarvestTime,
						bs_
						);

			writeDB.Set_CoopState((eCoopState)info.m_byMePa_State);

			// The friend level is passed as 0 here, while the coop handler passes the coop level.
			writeDB.Set_FriendInfo(info.m_iMePa_UserKey,string.Empty,0);

			// Any nonzero MePa state gets the effect; the request balloon is shown only in the
			// player's own house.
			if(info.m_byMePa_State!=0)
			{
				writeDB.Create_MepaEffect();

				if(Global.Get_IsMyHouse())
				{
					writeDB.Show_BalloonUI(eBUI_Type.Who_Req_Mepa,true);
				}
			}


		}

		UiMain.Refresh(eUI.Loading);

		if(m_CurArrayCnt!=10)
		{	NetworkCheckingMgr.SetReceveInfo(this.ptcl);
			if(Global.Get_IsMyHouse()==false)
		   {

				if(Util.IsLoging)
				{
					string classname = this.GetType().ToString();					
					Util.Log( classname +",Global.IsMepaAble() : " + Global.IsMepaAble() );
				}

				// Balloons and building states are switched off only after the last page, so the
				// buildings from every page have already been added.
				if(Global.IsMepaAble()==false)
				{
					BuildingMgr.Hide_BalloonUI_All(eBUI_Type.Req_Mepa);
					BuildingMgr.SetCoopState_All_To_Unable(eDbType.Mepa);
				}		
			}

			// The coop load always follows the final MePa page, whether in the player's own house
			// or a friend's.
			PK_CM_LOAD_STORE_COOP msg0 = new PK_CM_LOAD_STORE_COOP();
			msg0.Send( 1 );
			msg0 =null;
		}
		else
		{
			PK_CM_LOAD_STORE_MEPA msg = new PK_CM_LOAD_STORE_MEPA();
			msg.Send( (byte) (this.byPageNum+1));
			msg =null;
		}
	}
}
