/*
 * Drives one heart-exchange balloon attached to a guest. SetState decides whether a text bubble or
 * a heart icon is shown; each object is created on its first show and afterwards only moved
 * between the UI and non-render layers. Update keeps the balloon on the guest's UI position each
 * frame, and in bye it counts down to finish. A click on the icon reaches Click through Click_HG
 * and sends a get or give request. Online, the result is applied only when Receive_Get or
 * Receive_Give is called; offline they run at once with one heart, and both end in bye.
 */
using UnityEngine;
public class HG
{
	/// <summary>
	/// guide shows text only, get_heart and give_heart show the icon, bye hides both and waits, and
	/// HGMgr.Update releases entries in finish or abNormal_exit.
	/// </summary>
	public enum eState 
	{
		normal,
		guide, 
		give_heart, 
		get_heart,
		bye,
		finish,
		abNormal_exit,
	}
	public  int 			m_UKey ;
	public  int 			m_FriendUkey ;
	public	eState			m_State = eState.normal ;
	public  Guest			m_Guest ;
	/// <summary>
	/// Depth for this entry's balloons, set when one of its balloon objects is created and reused
	/// by every later position update.
	/// </summary>
	private float 			m_fBackupZ;
	private GameObject 		m_GO_Icon ;
	private GameObject 		m_GO_Text ;
	private UILabel 		m_ST_Text ;
	private bool 			m_IsShow_Icon = false;
	private bool 			m_IsShow_Text = false;
	private float 			m_WaitingTime = 0f;
	private Vector3 		m_vTextPos = new Vector3();
	
	/// <summary>
	/// Time spent in bye before finish, accumulated from the delta passed to Update.
	/// </summary>
	private float			m_ByeBalloon_Max = 2.0f ;
	/// <summary>
	/// Marks the guest as busy and asking for UI position updates; m_Guest must be set before
	/// SetState, because bye calls into it.
	/// </summary>
	public virtual void Initialize( int _Ukey, Guest _pGuest, int _FriendUkey )
	{
		m_UKey			= _Ukey ;
		m_Guest		    = _pGuest ;
		m_FriendUkey	= _FriendUkey;
		m_State 		= eState.normal ;
		m_Guest.m_NeedUpdateUIPos = true ;
		m_Guest.m_IsWorking = true ;
		m_IsShow_Icon	= false ;
		m_IsShow_Text	= false ;
	}
	public void Release()
	{
		ObjLoader.Destroy( m_GO_Icon) ;
		m_GO_Icon = null ;
		ObjLoader.Destroy( m_GO_Text) ;
		m_ST_Text		= null ;
		
		// The guest is already detached when Update has handled abNormal_exit, so in that case it
		// is not sent back to walking.
		if( null != m_Guest )
		{
			m_Guest.SetState_Walking() ;
			m_Guest.m_IsWorking = false ;
			m_Guest.m_NeedUpdateUIPos = false ;
		}
		m_Guest = null ;
		
		
	}
	public virtual void SetState( eState _State )
	{
		// Restarting the timer here gives each bye the full wait.
		m_WaitingTime = 0f;
		
		m_State = _State ;
		switch( m_State )
		{
		case eState.guide:
			Show_Text(true);
			break;
		// The text bubble is left as it was, unlike give_heart, which hides it.
		case eState.get_heart:
			Show_Icon(true,true);
			break;
		case eState.give_heart:
			Show_Text(false);
			// An icon object is built only once, so whichever of get_heart or give_heart shows it
			// first decides its prefab and parent; later states reuse it.
			Show_Icon(true,false);
			break;
		case eState.bye:
			Show_Icon(false,false);
			Show_Text(false);
			m_Guest.SetState_Hello();
			break;
		default:
			Show_Icon(false,false);
			Show_Text(false);
			break;
		}
		
	}
	public void Show_Text( bool _Show )
	{
		m_IsShow_Text = _Show ;
		if( null == m_GO_Text )
		{
			if( _Show )
			{

				Transform pTF_Parent = Global.Get_BalloonUI_Parent(false);


				m_GO_Text = ObjLoader.Create("UI_data/0_prefab/2_icon/","ui_icon_textLong",pTF_Parent);

				m_ST_Text = Util.FindChild( m_GO_Text,"ui_icon_txt_text"  ).GetComponent<UILabel>()  ;
				// Each new balloon is offset by -0.009 per entry already in HGMgr's list.
				// HGMgr.Add sets the state before adding the entry, so with two entries listed, z
				// is the parent's z minus 0.018.
				m_fBackupZ = pTF_Parent.position.z + ( -0.009f * HGMgr.GetCount() );

				// Random.Range with int bounds excludes the upper one, so this picks one of two
				// consecutive string ids.
				int iRandom = Random.Range( 0,2 );
				m_ST_Text.text =  csvLoader.m_string_common.GetName( 70000221 + iRandom );	
			}
			else
			{
				return ;
			}
		}
		if( _Show )
		{
			m_Guest.Refresh_UIPos() ;
			Update_Icon_Text() ;
			ObjLoader.SetLayer_UI( m_GO_Text ) ;
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO_Text ) ;
		}
	}
	
	public void Show_Icon( bool _Show,bool _IsHavePhoto )
	{
		m_IsShow_Icon = _Show ;
		if( null == m_GO_Icon )
		{
			if( _Show )
			{
				string strName = "ui_icon_heart";
				if( false == _IsHavePhoto )
				{
					strName = "ui_icon_heart_friend";
				}

				Transform pTF_Parent = Global.Get_BalloonUI_Parent(_IsHavePhoto);

				m_GO_Icon	= ObjLoader.Create("UI_data/0_prefab/2_icon/social/",strName,pTF_Parent);
				// The script gets a back-reference so that a click on the icon reaches this entry.
				m_GO_Icon.AddComponent("Click_HG");
				Click_HG pScrp = m_GO_Icon.GetComponent<Click_HG>() ;
				pScrp.m_HG = this ;
				
				
				
				
				m_fBackupZ = pTF_Parent.position.z + ( -0.009f * HGMgr.GetCount() );
				
				if( _IsHavePhoto )
				{
					// The photo child is optional; without it, no friend picture is loaded.
					GameObject pObj = Util.FindChild( m_GO_Icon,strName + "_photo" ) ;
					if( null != pObj )
					{
						WebImageLoader pInfo = pObj.GetComponent<WebImageLoader>() ;
						pInfo.SetImagePath( m_FriendUkey );
					}                        
				}
				                      	
			}
			else
			{
				return ;
			}
		}
		if( _Show )
		{
			m_Guest.Refresh_UIPos() ;
			Update_Icon() ;
			ObjLoader.SetLayer_UI( m_GO_Icon ) ;
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO_Icon ) ;
		}
	}
	private void Update_Icon( )
	{
		// This writes the depth into the guest's own UI position vector, while Update_Icon_Text
		// changes only a copy.
		m_Guest.m_vUIPos.z = m_fBackupZ ;
		m_GO_Icon.transform.position = m_Guest.m_vUIPos ;
	}
	private void Update_Icon_Text( )
	{
		m_vTextPos = m_Guest.m_vUIPos ;
		m_vTextPos.z = m_fBackupZ ;
		m_GO_Text.transform.position = m_vTextPos ;
		
	}
	public virtual void Update(float _delta)
	{
		switch( m_State )
		{
		// guide and get_heart re-apply the stored depth; give_heart uses the guest's position as
		// it is.
		case eState.guide:
			if( null != m_GO_Text )
			{
				Update_Icon_Text() ;
			}
			break;
		case eState.get_heart:
			if( null != m_GO_Icon )
			{
				Update_Icon() ;
			}
			break;
		case eState.give_heart:
			if( null != m_GO_Icon )
			{
				m_GO_Icon.transform.position = m_Guest.m_vUIPos ;
			}
			break;
		case eState.bye:
			m_WaitingTime += _delta;
			// With a per-frame delta, this finishes once the accumulated total reaches 2.0.
			if( m_WaitingTime >=  m_ByeBalloon_Max )
			{
				SetState(eState.finish);
			}
			break;
		case eState.abNormal_exit:
			// Detaching the guest here lets Release skip sending it back to walking; HGMgr.Update
			// releases the entry in the same call, after ticking.
			m_Guest.m_IsWorking = false ;
			m_Guest.m_NeedUpdateUIPos = false ;
			m_Guest = null ;
			break;
		default:
			break;
		}
	}
	public void Receive_Give( int _UKey, int _EarnHeart )
	{
		if( Util.IsLoging )	Util.Log( "HG-- Receive_Give\n UKey="+m_UKey+"\n mFriendUKey="+m_FriendUkey+"\n _EarnHeart="+_EarnHeart ) ;



		// Effects play only for a positive amount, but the entry moves to bye either way, so zero
		// still closes the balloon.
		if( 0 < _EarnHeart )
		{
			GetEffectMgr.Create_1(m_Guest.m_GO.transform.position, _UKey, eDbType.HeartGuest, eGetEffectType.Heart);
			GetEffectMgr.Create_FlyingEffect_2(_UKey, eDbType.HeartGuest, _EarnHeart, eGetEffectType.Heart);
		}
			
		SetState( eState.bye ) ;
	}
	public void Send_Give( )
	{
		byte pGusetCount = GuestMgr.GetCountOfNormal() ;

		if( Util.IsLoging )	Util.Log( "HG-- Send_Give \n UKey="+m_UKey+"\n mFriendUKey="+m_FriendUkey+"\n _NpcCount ="+pGusetCount ) ;
		


		// Online, the entry stays in give_heart until Receive_Give is called for this key.
		// Offline, the exchange completes here with one heart, and the local heart point count
		// goes up by one.
		if( Global.__IsOnlineMode )
		{
			PK_CM_GIVE_HEART_FRIEND	pPacket = new PK_CM_GIVE_HEART_FRIEND();
			pPacket.iFriendUKey = m_FriendUkey;
			pPacket.iNpcKey = m_UKey ;
			pPacket.byNpcCount = pGusetCount;
			pPacket.Send();
			pPacket = null ;

			UiMain.Show_Loading_NoMark( true ) ;
		}
		else
		{
			Receive_Give( m_UKey, 1 );

			int currentHeart = Global.m_MyInfo.GetHeartPoint();
			Global.m_MyInfo.SetHeartPoint(++currentHeart);
		}

	}
	public void Receive_Get( int _UKey, int _EarnHeart )
	{
		if( Util.IsLoging )	Util.Log( "HG-- Receive_Get \n UKey="+m_UKey+"\n mFriendUKey="+m_FriendUkey+"\n _EarnHeart="+_EarnHeart ) ;

		if( 0 < _EarnHeart )
		{
			GetEffectMgr.Create_1(m_Guest.m_GO.transform.position, _UKey, eDbType.HeartGuest, eGetEffectType.Heart);
			GetEffectMgr.Create_FlyingEffect_2(_UKey, eDbType.HeartGuest, _EarnHeart, eGetEffectType.Heart);
		}
		
		SetState( eState.bye ) ;
		
	}
	public void Send_Get( )
	{
		if( Util.IsLoging )	Util.Log( "HG-- Send_Get \n UKey="+m_UKey+"\n mFriendUKey="+m_FriendUkey ) ;
		
		if( Global.__IsOnlineMode )
		{
			PK_CM_GET_HEART_FROM_FRIEND	pPacket = new PK_CM_GET_HEART_FROM_FRIEND();
			pPacket.iHeartKey = m_UKey;
			pPacket.iFriendUKey = m_FriendUkey;
			pPacket.iNpcKey = 999;
			pPacket.Send();
			pPacket = null ;

			UiMain.Show_Loading( true ) ;
		}
		else
		{
			Receive_Get( m_UKey, 1 );

			int currentHeart = Global.m_MyInfo.GetHeartPoint();
			Global.m_MyInfo.SetHeartPoint(++currentHeart);
		}
	}
	/// <summary>
	/// Only get_heart and give_heart send a request; clicks in any other state are ignored.
	/// </summary>
	public virtual void Click( )
	{
		if( Util.IsLoging )	Util.Log( " ] HG Click $$$ State : " +m_State ) ;

		switch( m_State )
		{
		case eState.get_heart:
			Send_Get() ;
			break;
		case eState.give_heart:
			Send_Give();
			break;
		default:
			break;
		}
		
	}
	public void ShowAll( bool _Is )
	{
		// Showing restores only the balloons flagged visible by their last Show call; hiding
		// applies to both objects.
		if( _Is )
		{
			if( m_IsShow_Icon )
			{
				ObjLoader.SetLayer_UI( m_GO_Icon ) ;
			}
			
			if( m_IsShow_Text )
			{
				ObjLoader.SetLayer_UI( m_GO_Text ) ;
			}
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO_Icon ) ;
			ObjLoader.SetLayer_Not_Render( m_GO_Text ) ;
		}



	}
}
