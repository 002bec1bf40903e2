/*
 * Holds one shared instance of every CSV-backed table and builds them all in one Initialize call.
 * Tables built on csvLoadModule read their file inside the constructor, so they are filled, or
 * have logged their load errors, once Initialize returns. The text tables and the shop table get a
 * language suffix on their file names. The cash item table's file is chosen by market type.
 */
using UnityEngine;

public static class csvLoader
{
	/// <summary>
	/// An explicit static constructor, even an empty one, keeps the type from being marked
	/// beforefieldinit, so the static field initializers run exactly when the type is first used.
	/// </summary>
	static csvLoader(){}
	
	/// <summary>
	/// Every table field stays null until Initialize assigns it.
	/// </summary>
	public static D_cash_event_popup_attribute			m_cash_event_popup_attribute 		= null ;
	public static D_login_event_popup_attribute			m_login_event_popup_attribute 		= null ;
	
	public static D_tutorial_attribute					m_tutorial_attribute				= null ;
	public static D_guest_guide_attribute				m_guest_guide_attribute				= null ;
	public static D_guest_event_attribute				m_guest_event_attribute				= null ;
	public static D_item_i_attribute					m_item_i_attribute					= null ;
	public static D_item_ab_attribute					m_item_ab_attribute					= null ;
	public static D_string_tutorial						m_string_tutorial					= null ;
	public static D_string_common						m_string_common						= null ;
	public static D_string_item							m_string_item						= null ;
	public static D_string_notice 						m_string_notice						= null ;
	public static D_string_quest						m_string_quest						= null ;
	public static D_item_roulette_attribute				m_item_roulette_attribute			= null ;
	public static D_cook_attribute						m_cook_attribute					= null ;
	public static D_cook_upgrade_attribute				m_cook_upgrade_attribute			= null ;
	public static D_levelup_popup						m_levelup_popup						= null ;
	public static D_maxgrade							m_maxGrade							= null ;
	public static D_chef_attribute						m_chef_attribute					= null ;
	public static D_item_cookslot_attribute				m_item_cookslot_attribute			= null ;
	public static D_cook_probability_attribute			m_cook_probability_attribute		= null ;
	public static D_manager_attribute					m_manager_attribute					= null ;
	public static D_view_attribute						m_view_attribute					= null ;
	public static D_quest_attribute						m_quest_attribute					= null ;
	public static D_limited_i_attribute					m_limited_i_attribute				= null ;
	public static D_shop_renewal_attribute				m_shop_renewal_attribute			= null ;
	public static D_item_sg_attribute					m_item_sg_attribute					= null ;
	public static D_item_c_attribute					m_item_c_attribute					= null ;
	public static D_scale_price_attribute				m_scale_price_attribute				= null ;
	public static D_always_Limit_quest_attribute		m_always_Limit_quest_attribute		= null ;
	public static D_always_Limit_questList_attribute	m_always_Limit_questList_attribute	= null ;
	public static D_limit_quest_attribute				m_limit_quest_attribute				= null ;
	public static D_social_limit_quest_attribute		m_Social_Limit_Quest_attribute		= null ;
	public static D_social_quest_list_attribute			m_Social_Limit_Quest_list_attribute	= null ;
	public static D_loading_popup						m_loading_popup						= null ;
	public static D_item_cash_attribute					m_item_cash_attribute				= null ;
	public static D_event_dailycheck_attribute			m_event_dailycheck_attribute		= null ;

	public static D_rose_item_attribute					m_rose_item_attribute				= null ;
	public static D_rose_rank_attribute					m_rose_rank_attribute				= null ;
	public static D_rose_gift_attribute					m_rose_gift_attribute				= null ;

	/// <summary>
	/// Set before any table is built, so a second Initialize call returns at once even if the first
	/// call threw partway through.
	/// </summary>
	static bool				m_IsInit					= false ;

	/// <summary>
	/// Only the first call builds the tables. Later calls leave the existing instances in place, so
	/// a language change after the first call does not reload the text tables.
	/// </summary>
	public static void Initialize(){
		if( m_IsInit ){ return ; }
		m_IsInit = true ;
		// Language-specific files use the table name plus this suffix: for a language value L,
		// string_common becomes string_common_L, read from Attribute/string_common_L.
		string language = "_"+Global.Get_Known_Language() ;


		m_guest_guide_attribute 					= new D_guest_guide_attribute("guest_guide_attribute");
		m_login_event_popup_attribute 				= new D_login_event_popup_attribute("login_event_popup_attribute");

		m_tutorial_attribute 						= new D_tutorial_attribute("tutorial_attribute");
		m_guest_event_attribute						= new D_guest_event_attribute("guest_event_attribute");
		m_string_tutorial 							= new D_string_tutorial("string_tutorial"+language);
		m_string_common 							= new D_string_common("string_common"+language);
		m_string_item 								= new D_string_item("string_item"+language, true);
		m_item_i_attribute							= new D_item_i_attribute( "item_i_attribute" ) ;
		m_item_ab_attribute							= new D_item_ab_attribute( "item_ab_attribute" ) ;
		m_string_notice 							= new D_string_notice("string_notice"+language);
		m_levelup_popup								= new D_levelup_popup("levelup_popup");
		m_maxGrade 									= new D_maxgrade("maxgrade");
		m_cash_event_popup_attribute				= new D_cash_event_popup_attribute("cash_event_popup_attribute");
		m_cook_probability_attribute				= new D_cook_probability_attribute( "cook_probability_index", true ) ;
		m_chef_attribute							= new D_chef_attribute( "chef_attribute" ) ;
		m_cook_attribute							= new D_cook_attribute( "cook_attribute", true ) ;
		m_cook_upgrade_attribute					= new D_cook_upgrade_attribute( "cook_upgrade_attribute", true ) ;
		m_item_cookslot_attribute					= new D_item_cookslot_attribute( "item_cookslot_attribute", true ) ;
		m_manager_attribute							= new D_manager_attribute( "manager_attribute", true ) ;
		m_view_attribute							= new D_view_attribute( "view_attribute" ) ;
		m_quest_attribute							= new D_quest_attribute( "quest_attribute" ) ;
		m_string_quest								= new D_string_quest( "string_quest"+language, true ) ;
		m_limited_i_attribute						= new D_limited_i_attribute ( "limited_i_attribute" ) ;
		m_item_c_attribute							= new D_item_c_attribute ( "item_c_attribute" ) ;
		m_item_sg_attribute							= new D_item_sg_attribute ( "item_sg_attribute" ) ;
		// The shop table file also takes the language suffix, unlike the other attribute tables.
		m_shop_renewal_attribute					= new D_shop_renewal_attribute ( "shop_new_attribute"+language) ;
		m_scale_price_attribute						= new D_scale_price_attribute ( "scale_price_attribute") ;
		// BasicSort needs the instance built on the line above, so it must stay after that
		// assignment; placed earlier it would run on a null field.
		m_shop_renewal_attribute.BasicSort();
		
		m_always_Limit_quest_attribute  			= new D_always_Limit_quest_attribute( "always_limit_quest_attribute" ) ;
		m_always_Limit_questList_attribute			= new D_always_Limit_questList_attribute( "always_quest_list_attribute" ) ;
		m_limit_quest_attribute						= new D_limit_quest_attribute( "limit_quest_attribute" ) ;

		// The two social quest tables are separate files. The first is keyed by quest ID and holds
		// time, point range and rewards. The second is keyed by its own ID and holds mission,
		// reward and pass fields.
		m_Social_Limit_Quest_attribute  			= new D_social_limit_quest_attribute( "social_limit_quest_attribute" ) ;
		m_Social_Limit_Quest_list_attribute			= new D_social_quest_list_attribute( "social_quest_list_attribute" ) ;

		
		m_item_roulette_attribute					= new D_item_roulette_attribute ( "item_roulette_attribute" ) ;
		m_loading_popup			 					= new D_loading_popup( "loading_popup" ) ;
		
		// Picks the cash item file by store: Google, Apple and SKT each load their own file. Any
		// other type logs an error and leaves m_item_cash_attribute null.
		switch(Global.m_MarketInfo.Get_Type())
		{
		case MarketInfo.eType.Google : 	
			m_item_cash_attribute = new D_item_cash_attribute ( "item_cash_ad_attribute" );		
			break;
				
		case MarketInfo.eType.Apple : 
			m_item_cash_attribute = new D_item_cash_attribute ( "item_cash_ios_attribute" );	
			break;
			
			
		case MarketInfo.eType.SKT : 
			m_item_cash_attribute = new D_item_cash_attribute ( "item_cash_skt_attribute" );	
			break;

		// The log line prints the unhandled market type.
		default : Util.LogError("Add item_cash_attribute !!!  [ "+Global.m_MarketInfo.Get_Type()); break;
		}
		
		// Built after the market switch, so it loads even when no cash table was chosen.
		m_event_dailycheck_attribute = new D_event_dailycheck_attribute ( "event_dailycheck_attribute" );
		
		// Rose
		m_rose_item_attribute 						= new D_rose_item_attribute ( "rose_item_attribute" );
		m_rose_rank_attribute						= new D_rose_rank_attribute ( "rose_rank_attribute" );
		m_rose_gift_attribute						= new D_rose_gift_attribute ( "rose_gift_attribute" );

	}
}
