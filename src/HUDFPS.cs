/*
 * Debug overlay that writes build, frame rate, screen, network and view state into the UILabel on
 * the same GameObject. Start picks the server IP once: from the GameInfo object when Mibera login
 * is off, otherwise from Global.GameServerIp. Update rebuilds the text only when the FpsChecker
 * reports a new sample. The distance fields start with the defaults set here and are refreshed
 * from Global.m_pViewAttr when it is loaded.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	UILabel m_pLabel;

	FpsChecker	mUpdateFps  = new FpsChecker();
	string m_Ip = string.Empty;
	float Distance_Long 	= 1f;
	float Distance_Normal 	= 0.8f;
	float Distance_Short 	= 0.3f;
	float Distance_Default 	= 0.3f;

	float Boundary_Circle_Size = 81f;
	void Start () 
	{
		// If the GameInfo object or component is missing, m_Ip stays empty and the overlay shows a
		// blank IP.
		if(MiberaLoginInfo.m_IsMiberaLogin == false) 
		{
			GameObject go = GameObject.Find("GameInfo");
			if(go != null)
			{
				GameInfo go_gameinfo = go.GetComponent<GameInfo>();
				if(go_gameinfo != null)
				{
					m_Ip = go_gameinfo.Ip_byType();
				}
			}
		}
		else 
		{
			m_Ip = Global.GameServerIp;
		}
		m_pLabel = gameObject.GetComponent<UILabel>();
	}
	
	void Update () 
	{
	    // The text is rebuilt only when FpsChecker.Update returns true, not on every frame.
	    if( mUpdateFps.Update() == true )
		{
			bool ThreeG		= Util.Is3G();
			bool Wifi		= Util.IsWIFI();
			string str_Version = Global.Get_GameVersion();

			// When view attributes are not loaded, the previous values are kept.
			if(Global.m_pViewAttr != null)
			{
				Distance_Short 	= Global.m_pViewAttr.Value_ShortRange;
				Distance_Normal = Global.m_pViewAttr.Value_NormalRange;
				Distance_Long	= Global.m_pViewAttr.Value_LongRange;
				Boundary_Circle_Size = Global.m_pViewAttr.Boundary_Circle_Size;
				Distance_Default = Global.m_pViewAttr.Value_defaultRange;
			}

			string sTempText = "Version = " + str_Version + ", FPS=" + mUpdateFps.mFps 
			+ "\n Screen WxH = " + Screen.width + "x" + Screen.height
			+ "\n Mode =" + GameStateMgr.State
			+ "\n IP=" + m_Ip
			+ "\n LoginServerType="  +Global.m_LoginServerType
			+ "\n CurrentExpandSize="+Global.Get_Limit_Floor_ByBoughtGlobe()
			+ "\n Zoom % ="+Global.Get_RpCam().Get_Zoom_Rate()
			+ "\n Distance_Type =" + Global.Get_DistanceType()
			+ "\n HouseType  =" + Global.m_HouseType 
			+ "\n VisitUserState =" + Global.m_VisitUser.FriendState 
			+ "\n My_UserKey =" + Global.m_MyUserIndex.m_UKey 
			+ "\n Visited_UserKey =" + Global.Get_VisitedUserKey()
			;
			
			m_pLabel.text = sTempText;			
		}
	}
}
