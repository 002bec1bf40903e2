/*
 * Handles the login server's reply that names the game server. The constructor reads a result, a
 * version, a 32-length IP string and a port. Process either stores the address and moves the login
 * UI to patching, or disconnects and shows a connect-failure popup.
 */
using System;
using UnityEngine;

public class PK_LbC_SEND_NEW_GAMESERVER_INFO : PACKET
{	
	public byte m_byResult;
	public byte m_byVersion;
	public string m_GameServer_IP;
	public Int32 m_GameServer_Port;

	/// <summary>
	/// The fields must be read in this exact order, between Initialize_ANS and Release_ANS, because
	/// GetData consumes the payload in sequence.
	/// </summary>
	public PK_LbC_SEND_NEW_GAMESERVER_INFO(ref PACKET data)
	{
		Initialize_ANS(ref data); 

		GetData( out m_byResult); 
		GetData( out m_byVersion); 
		GetData( out m_GameServer_IP,32);
		GetData( out m_GameServer_Port);

		Release_ANS();
	}

	public override void Process() 
	{ 
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_byResult
			+"\n  m_byVersion = " + m_byVersion +
			"\n  m_GameServer_IP = "+m_GameServer_IP +	
			"\n  m_GameServer_Port = " + m_GameServer_Port
			);
		}	

		C_ui_login c_ui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		// Only result 1 counts as success; any other value takes the failure branch.
		if(m_byResult==1)
		{
			Global.GameServerIp = m_GameServer_IP;
			Global.GameServerPort = m_GameServer_Port;

			LoginInfo info = GameObject.Find("LoginInfo").GetComponent<LoginInfo>();
			if (info.m_Type!=eLoginServerType.MibeRa_InSide) {
				// Version 0 selects Live and any other value selects QA, but a login type already
				// set to MibeRa_InSide is left unchanged.
				if(m_byVersion==0)
				{
					info.m_Type = eLoginServerType.Live;
				}
				else
				{
					info.m_Type = eLoginServerType.QA;
				}
			}
	
			if(Util.IsLoging)Util.Log("PK_LbC_SEND_NEW_GAMESERVER_INFO [ o ]\n PATCH Type= "+info.m_Type+"\n PATCH Path= "+info.Patch_Path()+"\n PATCH FileName= "+info.Patch_Text_FileName());
				
			Global.m_AlreadyReceived_GameServerIP = true;
			c_ui.Set_VersionInfo();		
			c_ui.SetState(C_ui_login.eState.Patching);
		}
		else
		{			
			NetMgr.DisConnect(100); 
			c_ui.Hide_Logo();
			c_ui.Show_Popup_ConnectFail();
		}				
	}
}
