// The scene table: the root objects of each scene that the game's code finds by name, with their
// components and the inspector settings that Unity's scene files would hold. Every server setting points
// at this machine: the login scene's LoginInfo resolves the center server by its name (game.example,
// which /etc/hosts points at 127.0.0.1); GameInfo's custom type keeps its own address, 127.0.0.1.
using System;
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		public const string FirstScene = "MiberaLogin";
		/// <summary>GameInfo inspector settings from the command line (--gameinfo FIELD=VALUE).</summary>
		public static readonly System.Collections.Generic.List<string> GameInfoSettings = new System.Collections.Generic.List<string>();
		const int UI = 8;

		/// <summary>Starts the engine's loop on the scene and runs its first frame.</summary>
		public static void Start(string scene)
		{
			PlayerLoop.Reset();
			PlayerLoop.SceneBuilder = Build;
			PlayerLoop.LoadScene(scene);
			PlayerLoop.Frame();
		}

		public static void Build(string scene)
		{
			switch (scene)
			{
				case "MiberaLogin": BuildLogin(); break;
				case "GameMain": BuildGameMain(); break;
				case "First_Loading": BuildFirstLoading(); break;
				case "EditorTools": BuildEditorTools(); break;
				default: Debug.LogError("The scene table has no scene " + scene); break;
			}
		}

		static GameObject Obj(string name, Transform parent, int layer, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.layer = layer;
			if (parent != null) go.transform.parent = parent;
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		/// <summary>The UI root and its camera, which renders the UI layer (8) and the popup layer (17).</summary>
		static Transform UiCamera()
		{
			GameObject root = Obj("UI Root (2D)", null, UI, typeof(UIRoot));
			GameObject cam = Obj("uiCamera", root.transform, UI);
			cam.AddComponent<Camera>().cullingMask = 131328;
			cam.AddComponent<UICamera>();
			DGColor colors = cam.AddComponent<DGColor>();
			colors.mName = new[] { "coin_normal", "error", "mActiveColor", "mNormalColor", "socialBoard_radio_active", "socialBoard_radio_normal" };
			colors.mColor = new[] { Color.white, Color.red, Color.yellow, Color.white, Color.yellow, Color.white };
			return cam.transform;
		}

		static void BuildLogin()
		{
			Transform cam = UiCamera();
			Obj("ui_login_img_bg", cam, UI, typeof(UISprite));
			Obj("ui_login_img_icon", cam, UI, typeof(UISprite));
			Obj("SR_version", cam, UI, typeof(UILabel));
			Transform input = Obj("ui_login_ui", cam, UI).transform;
			Obj("ui_login_txt_id", input, UI, typeof(UILabel), typeof(UIInput));
			Obj("ui_login_bt_login", input, UI, typeof(UIButtonMessage));

			Obj("BGM_login", null, 0);
			Obj("SoundMgr", null, 0, typeof(SoundMgr));
			LoginInfo info = Obj("LoginInfo", null, 0).AddComponent<LoginInfo>();
			info.m_Type = eLoginServerType.Live;
			info.m_Language_OnEditor = eLanguage.English;
			// A device build's inspector names its store: the App Store on iOS, Google Play otherwise.
			info.m_MarketType = Application.platform == RuntimePlatform.IPhonePlayer ? MarketInfo.eType.Apple : MarketInfo.eType.Google;
			info.IsPatchFromServer = true;
			Obj("ui_login", null, 0, typeof(C_ui_login));
			Obj("MiberaLogin", null, 0, typeof(MiberaLogin));
		}

		/// <summary>
		/// The game scene: the UI camera with the parents of the balloons over buildings and guests,
		/// the parent of the building models (the world layer; the main camera comes with the game's
		/// ParentCamera prefab), the sound manager, GameInfo and GameMain. GameInfo.TryOnline is read
		/// only in the editor when the game starts here without the login scene (--editor --scene
		/// GameMain): that is the editor's offline test run.
		/// </summary>
		static void BuildGameMain()
		{
			Transform cam = UiCamera();
			Obj("ui_balloon", cam, UI);
			Obj("ui_balloonPhoto", cam, UI);
			Obj("BG_Buildings", null, 0);
			Obj("SoundMgr", null, 0, typeof(SoundMgr));
			GameInfo info = Obj("GameInfo", null, 0).AddComponent<GameInfo>();
			info.m_Type = eLoginServerType.Custom;
			info.m_IP = "127.0.0.1";
			info.m_Port = 12101;
			info.m_Language_OnEditor = eLanguage.English;
			info.TryOnline = !Application.isEditor;
			foreach (string setting in GameInfoSettings)
			{
				string[] kv = setting.Split(new[] { '=' }, 2);
				System.Reflection.FieldInfo f = typeof(GameInfo).GetField(kv[0]);
				f.SetValue(info, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, kv[1]) : Convert.ChangeType(kv[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
			}
			// The admin's notice tool (the Miremex key Alpha0): a notice to all users after each delay.
			Obj("Notice_All", null, 0).AddComponent<Notice_to_all_Users>().Msg_sec = new[] { 1f, 2f, 2f, 2f, 2f };
			Obj("GameMain", null, 0, typeof(GameMain));
		}

		/// <summary>An object named after its AfterDelay component (CEvent.cs), with the inspector's ID and delay.</summary>
		static void Delayed(string component, string id, float delay)
		{
			AfterDelay a = (AfterDelay)Obj(component, null, 0).AddComponent(component);
			a.m_ID = id;
			a.m_Delay = delay;
		}

		/// <summary>The editor's tester-account picker: a GUI button per tester, each into GameMain.</summary>
		static void BuildFirstLoading()
		{
			UiCamera();
			Obj("First_Loading", null, 0, typeof(First_Loading));
		}

		/// <summary>
		/// The editor's tool objects: the test loading bar (LOADING_TEST on "Bar"), the scene loader, the
		/// Vectrosity test grid, a billboard facing the main camera, and the delayed-event components.
		/// </summary>
		static void BuildEditorTools()
		{
			Transform cam = UiCamera();
			Obj("Bar", cam, UI, typeof(UISlider));
			Obj("LOADING_TEST", null, 0, typeof(LOADING_TEST));
			Obj("Load_Scene", null, 0).AddComponent<Load_Scene>().SceneName = "MiberaLogin";
			GameObject main = Obj("Main Camera", null, 0);
			main.tag = "MainCamera";
			main.AddComponent<Camera>().cullingMask = 1;
			Obj("VectrosityMain", null, 0, typeof(VectrosityMain));
			Obj("Billboard", null, 0, typeof(Billboard));
			Delayed("CreatePrefab", "3D_data/Prefab/_Effect/eff_finish", 1);
			Delayed("DestroyMySelf", "DestroyMySelf", 1);
			Delayed("ChangeScene", "MiberaLogin", 5);
			GameObject animated = Obj("ChangeAnimation", null, 0);
			animated.AddComponent<Animation>().clips = new[] { "idle", "BA_Click_Building" };
			AfterDelay change = (AfterDelay)animated.AddComponent("ChangeAnimation");
			change.m_ID = "BA_Click_Building";
			change.m_Delay = 1;
		}
	}
}
