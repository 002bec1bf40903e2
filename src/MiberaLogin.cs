using UnityEngine;

/// <summary>
/// Starts the login scene (MiberaLogin): logging, the globals, the tables, the message box and the login
/// UI, then the logo state; every frame it handles the packets that arrived and the queued messages.
/// </summary>
public class MiberaLogin : MonoBehaviour
{
	void Start()
	{
		LoginInfo _info = GameObject.Find("LoginInfo").GetComponent<LoginInfo>();
		Util.initialize(_info.______Log______, false);

		MiberaLoginInfo.m_IsMiberaLogin = true;
		Global.Initialize();
		Global.Set_GameVersion(_info.GameVer);
		Global.m_Language = _info.Get_Language_String_OnEditor();
		Global.Load_SavedFile();

		// The login UI routes every button under uiCamera to itself, so the message box, whose
		// buttons keep their own target, is made after it.
		C_ui_login _ui_login = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		_ui_login.Initialize();
		csvLoader.Initialize();
		MsgBox.initialize();
		_ui_login.SetState(C_ui_login.eState.Logo_Mibera);
	}

	void Update()
	{
		NetMgr.Process();
		MsgMgr.Update(false);
	}
}
