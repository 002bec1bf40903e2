/*
 * Drives the nickname sign-up screen and its recommender popup. Initiaize must be called first. It
 * finds the widgets by global name, loads the CSV string tables, fills the labels, reads the "on"
 * and "off" colours from a DGColor on this object, and sets the defaults to 10s and female. The
 * button handlers write the chosen age and sex straight into Global.m_MyInfo, and each age choice
 * also recolours the age labels. The sign button checks the nickname, sends PK_CM_NEW_MAKE_ACCOUNT
 * with the last connected account, the UUID, the nickname, the sex and the age, and then
 * deactivates this object. The popup checks a second nickname the same way and sends
 * PK_CM_RECOMMENDER_CHECK. Set_Recommender_Name later writes the returned name into the popup
 * text.
 */
using UnityEngine;


public class C_ui_login_signin : MonoBehaviour
{
	
	
//------ ---- --- -- -

		UIInput m_SignIn_NickName ;
		UILabel m_LB_NickName_Msg ;
		UIInput	m_Input 	;
		D_string_common		m_StringData	;

		GameObject 		m_GO_RC 	;
		UIInput			m_GO_RC_Input	;

		GameObject		m_GO_Show_RC	;
		UILabel			m_GO_RC_Desc	;

		/// <summary>
		/// Sized by eAgeText.Max, which is 6. Indices 0 to 4 hold the age option labels and index 5
		/// (_private) holds the "ageNone" label.
		/// </summary>
		UILabel[] m_text_Age = new UILabel[(int)eAgeText.Max] ;

		/// <summary>
		/// Makes the first edit of the nickname field wipe the field and the message label once.
		/// Initiaize sets it back to true.
		/// </summary>
		bool	_IsFirstClick =true	;

		public enum eSexText
		{
			_female,
			_male,		
			_private ,
			Max,
		}

		public enum eAgeText
		{
			_age0 	,
			_age1 		,
			_age2 		,
			_age3 		,
			_age4 		,
			_private 	,
			Max,
		}

		public bool 	m_IsPopup_RC ;
		Color m_Color_on 	;
		Color m_Color_off 	;
		GameObject m_pGO ;		
		
		

		public void OnChangedMsgPopup(string inputString)
		{
			if(_IsFirstClick)
			{
				m_LB_NickName_Msg.text =m_SignIn_NickName.text = string.Empty;
				_IsFirstClick =false ;
			}
		}

	
		public void Initiaize( ref GameObject _GO )
		{
			m_pGO = _GO ;
			m_SignIn_NickName = GameObject.Find("ui_nickname_bt_nickname").GetComponent<UIInput>();
			m_SignIn_NickName.text = string.Empty ;

			// Hooked to the nickname field so that OnChangedMsgPopup runs on each change, but it
			// only acts on the first one.
			m_SignIn_NickName.onChange = OnChangedMsgPopup ; 

			_IsFirstClick = true ;
			m_LB_NickName_Msg = GameObject.Find("ui_nickname_txt_nickname").GetComponent<UILabel>();

			// csvLoader must be initialized before m_string_common is read on the next line.
			csvLoader.Initialize();

			m_StringData = csvLoader.m_string_common 	;

			// Needs a DGColor component on this same GameObject that provides colours named "on"
			// and "off".
			DGColor _DGColor 	= gameObject.GetComponent<DGColor>();
			m_Color_on	= _DGColor.GetColor("on")	;
			m_Color_off	= _DGColor.GetColor("off")	;

			m_text_Age[0] = GameObject.Find("ui_nickname_txt_age0").GetComponent<UILabel>();
			m_text_Age[1] = GameObject.Find("ui_nickname_txt_age1").GetComponent<UILabel>();
			m_text_Age[2] = GameObject.Find("ui_nickname_txt_age2").GetComponent<UILabel>();
			m_text_Age[3] = GameObject.Find("ui_nickname_txt_age3").GetComponent<UILabel>();
			m_text_Age[4] = GameObject.Find("ui_nickname_txt_age4").GetComponent<UILabel>();
			m_text_Age[5] = GameObject.Find("ui_nickname_txt_ageNone").GetComponent<UILabel>();
		
			m_text_Age[0].text = m_StringData.GetName(70000148) ;
			m_text_Age[1].text = m_StringData.GetName(70000149) ;
			m_text_Age[2].text = m_StringData.GetName(70000150) ;
			m_text_Age[3].text = m_StringData.GetName(70000151) ;
			m_text_Age[4].text = m_StringData.GetName(70000152) ;
			m_text_Age[5].text = m_StringData.GetName(70000153) ;
		

			// Placed after the age labels and colours are filled, because SetAge recolours those
			// labels.
			SetAge(eAge._10s) ; 
			SetSex(eSex._female) ;

			GameObject.Find("ui_nickname_txt_ageTitle").GetComponent<UILabel>().text = m_StringData.GetName(70000146) ;
			GameObject.Find("ui_nickname_txt_sexTitle").GetComponent<UILabel>().text = m_StringData.GetName(70000147) ;
			GameObject.Find("ui_nickname_txt_title").GetComponent<UILabel>().text = m_StringData.GetName(70000143) ;
			GameObject.Find("ui_nickname_txt_nickTitle").GetComponent<UILabel>().text = m_StringData.GetName(70000144) ;
			GameObject.Find("ui_nickname_txt_nickname").GetComponent<UILabel>().text = string.Empty;

			// m_Input finds the same widget as m_SignIn_NickName, so the string set below becomes
			// the nickname field's starting text. Selecting the field empties it.
			m_Input = GameObject.Find("ui_nickname_bt_nickname").GetComponent<UIInput>();
			m_Input.onSelection = OnSelectSearchInput;	
			m_Input.text	= m_StringData.GetName(70000145) ;	

			
			m_GO_RC 		= GameObject.Find("ui_nickname_popup") ;
			m_GO_RC_Input 	= GameObject.Find("ui_nickname_bt_popupNick").GetComponent<UIInput>() ;
			m_GO_RC_Input.onSelection = OnSelect_RC_Input;	
			m_GO_RC_Input.text	= m_StringData.GetName(70000466) ;	

			m_GO_RC_Desc	= GameObject.Find("ui_nickname_txt_eventData").GetComponent<UILabel>() ;

			m_GO_Show_RC	= GameObject.Find("ui_nickname_bt_event" );

			
			// The recommender popup starts hidden and is opened only by ui_nickname_bt_event.
			Show_Popup_recommand(false);
			{
				Util.Initialize_text(m_pGO ,"ui_nickname_txt_sexNone"	,70000153) ;
				Util.Initialize_text(m_pGO ,"ui_nickname_txt_event"	,70000600) ;				
				Util.Initialize_text(m_pGO, "ui_nickname_txt_eventData", 70000601);
				Util.Initialize_text(m_pGO, "ui_nickname_txt_eventTitle", 70000602);
				Util.Initialize_text(m_pGO ,"ui_nickname_txt_sign", 70000603);
				Util.Initialize_text(m_pGO ,"ui_nickname_txt_popupCancel"	,70000236) ;
				Util.Initialize_text(m_pGO ,"ui_nickname_txt_popupOk"		,70000604) ;
				Util.Initialize_text(m_pGO ,"ui_nickname_txt_popupTitle"	,70000602) ;
					
			}

			// Set to true only on the iPhone player or the macOS editor. On other platforms the
			// field keeps whatever value it already has.
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
				m_IsPopup_RC = true  	;
	}

		void OnSelectSearchInput()
		{
			m_Input.text =	string.Empty;
		}
	
		void OnSelect_RC_Input()
		{
			m_GO_RC_Input.text = string.Empty;
		}

		

	void ColorOn_Text_Age(eAge _e)
	{

		// Turns off age labels 0 to 4 and skips index 5, so the "none" label's colour is never
		// changed here.
		for(int i =0; i < (int)eAgeText.Max; ++i)
		{
			if(i == (int)eAgeText._private)
				continue ;

			m_text_Age[i].color = m_Color_off ;
		}


		// Lights the label that matches the age. eAge._private matches no case, so for it every
		// age label stays off.
		switch(_e)
		{

			case eAge._10s : m_text_Age[0].color = m_Color_on ; break ;
			case eAge._20s : m_text_Age[1].color = m_Color_on ; break ;
			case eAge._30s : m_text_Age[2].color = m_Color_on ; break ;
			case eAge._40s : m_text_Age[3].color = m_Color_on ; break ;
			case eAge._50s : m_text_Age[4].color = m_Color_on ; break ;
		}


	}	

	public void SetSex(eSex _e)
	{
		Global.m_MyInfo.m_Sex = _e ;
	}

	public void SetAge(eAge _e)
	{
		Global.m_MyInfo.m_Age = _e ;
		ColorOn_Text_Age(_e);
		
	}

	bool  _Check_Invaild_ID(string _Nick)
	{
		Util.Log("_Check_Invaild_ID = " + _Nick);

		// A nickname is valid at 2 to 12 characters inclusive. A 1-character or 13-character name
		// shows a popup and returns true, which means invalid.
		if(_Nick.Length < 2 || _Nick.Length > 12)
		{
			MsgBox.Popup(70000097) ;
			return true ;		
		}


		// A name of the right length is still rejected if CheckWordMgr flags special characters,
		// and a different message is shown.
		if(CheckWordMgr.Is_Special(_Nick))
		{
			MsgBox.Popup(70000184);
			return true ;
		}

		Util.Log("_Check_Invaild_ID = " + _Nick + ", [ OK ]");
		return false ; 
	}

	public void ui_nickname_bt_sign()
	{

		

		string _Nick = m_SignIn_NickName.text ;
	Util.Log("ui_nickname_bt_sign() --- \n my Nick ="+m_SignIn_NickName.text 	+ "\n Len=" + _Nick.Length +
		"\nAge = "+Global.m_MyInfo.m_Age + "\n Sex = " + Global.m_MyInfo.m_Sex)	;

		// If the check fails, no packet is sent and the screen stays open.
		if(_Check_Invaild_ID(_Nick))
			return ;


		//pk ... 보내자 .
		eLCA _LCA = Global.m_Last_Connected_Account;

		PK_CM_NEW_MAKE_ACCOUNT _pk = new PK_CM_NEW_MAKE_ACCOUNT();
		// The sex and age enums are sent as single bytes, and so is the last connected account
		// type.
		_pk.Send((byte)_LCA , Global.m_My_UUID,_Nick, (byte)Global.m_MyInfo.m_Sex, (byte)Global.m_MyInfo.m_Age ) ;
		_pk = null;

		// Only this screen is hidden after sending. Nothing here waits for the server's reply.
		gameObject.SetActive(false)	;

				
	}

	public void ui_nickname_bt_age0()
	{
		SetAge(eAge._10s) ;
	}
	
	public void ui_nickname_bt_age1()
	{
		SetAge(eAge._20s) ;
	}

	public void ui_nickname_bt_age2()
	{
		SetAge(eAge._30s) ;
	}

	public void ui_nickname_bt_age3()
	{
		SetAge(eAge._40s) ;
	}
	public void ui_nickname_bt_age4()
	{
		SetAge(eAge._50s) ;
	}

	public void ui_nickname_bt_age5()
	{
		SetAge(eAge._private) ;


		for(int i =0; i < (int)eAgeText.Max; ++i)
		{
			if(i == (int)eAgeText._private)
				continue ;

			m_text_Age[i].color = m_Color_off ;
		}

	}

	public void ui_nickname_bt_sex0()
	{
			SetSex(eSex._female);
	}
	
	public void ui_nickname_bt_sex1()
	{
			SetSex(eSex._male) ;
	}

	public void ui_nickname_bt_sex2()
	{
			SetSex(eSex._private);
	}
	

	void ui_nickname_bt_event()
	{
		Show_Popup_recommand(true) ;
	}	

	public void Enable_Button_RC_ok(bool _Is)
	{
		// Enables or disables the object found as "ui_nickname_bt_event".
		ObjLoader.SetEnable(m_GO_Show_RC.transform , _Is) ; 
	}

	public void Show_Popup_recommand(bool _Is)
	{
		ObjLoader.Show_UI(m_GO_RC , _Is) ; 


	}

	void ui_nickname_bt_popupOk()
	{

		string _strNick = m_GO_RC_Input.text ;

		// Uses the same length and special-character rules as sign-up. On invalid input the popup
		// stays open behind the message.
		if(_Check_Invaild_ID(_strNick))
			return ;
		
		Show_Popup_recommand(false) ;
		PK_CM_RECOMMENDER_CHECK _pk = new PK_CM_RECOMMENDER_CHECK();
		
		_pk.strNick = _strNick;
		_pk.Send();


		_pk = null ;



	}

	// recommender 이름을 팝업에 수정  .
	public void Set_Recommender_Name(string _str)
	{
		// The recommender name is passed as the first format argument of a string from the common
		// string table.
		m_GO_RC_Desc.text = string.Format(csvLoader.m_string_common.GetName(70000477),_str );
	}
	
	

	void ui_nickname_bt_popupCancel()
	{
		Show_Popup_recommand(false) ;
	}

	
	//------ ---- --- -- -

}
