/// <summary>
/// Wire codes shared with the servers. Each value is fixed on both ends, so never renumber an
/// entry. Add new codes under an unused number instead.
/// </summary>
public enum PROTOCOL
{
	/// <summary>
	/// CM_ codes are requests and MC_ codes are their answers. The paired naming and the 리턴값 note
	/// on MC_LOAD_USERDATA_INFO show this. A pair usually takes two consecutive numbers.
	/// </summary>
	CM_BEGIN			= 10,
	CM_LOGIN			= 11,											// 로그인 	
	MC_LOGIN			= 12,											// 로그인 	
	CM_MAKE_ACCOUNT 	= 13,											// 로그인 	
	MC_MAKE_ACCOUNT		= 14,											// 로그인 

	// Kakao Native API
	CM_OVERLAP_RALRATIA_ID = 15,
	MC_OVERLAP_RALRATIA_ID = 16,
	CM_NATIVE_SERVER_USER_JOIN = 17,
	MC_NATIVE_SERVER_USER_JOIN = 18,

	CM_CREATE_USER		= 19,											// 유저생성 
	MC_CREATE_USER		= 20,											// 유저생성 

	CM_DEFAULT_CREATE_STORE	= 21,										// 유저생성 
	MC_DEFAULT_CREATE_STORE = 22,										// 유저생성 

	CM_LOAD_USERDATA_INFO = 23,											// in유저와 연관된 모든 실제정보를 엮어준다 ( main scene으로 전환될경우 자동 )
	MC_LOAD_USERDATA_INFO = 24,											// 리턴값

	// 상점 가구
	CM_LOAD_STORE_BASE 			= 25,
	MC_LOAD_STORE_BASE 			= 26,
	CM_LOAD_STORE_FLOOR_TILE 	= 27,
	MC_LOAD_STORE_FLOOR_TILE 	= 28,
	CM_LOAD_STORE_WALL_OBJECT 	= 29,
	MC_LOAD_STORE_WALL_OBJECT 	= 30,
	CM_LOAD_STORE_NORMAL_OBJECT = 31,
	MC_LOAD_STORE_NORMAL_OBJECT = 32,
	CM_LOAD_STORE_COOP_OBJECT	= 33,
	MC_LOAD_STORE_COOP_OBJECT	= 34,
	CM_LOAD_STORE_MEPA_OBJECT	= 35,
	MC_LOAD_STORE_MEPA_OBJECT	= 36,

	CM_MOVE_STORE_FLOOR_TILE 	= 37,
	MC_MOVE_STORE_FLOOR_TILE 	= 38,
	CM_MOVE_STORE_WALL_OBJECT 	= 39,
	MC_MOVE_STORE_WALL_OBJECT 	= 40,
	CM_MOVE_STORE_NORMAL_OBJECT = 41,
	MC_MOVE_STORE_NORMAL_OBJECT = 42,
	CM_MOVE_STORE_COOP_OBJECT	= 43,
	MC_MOVE_STORE_COOP_OBJECT	= 44,
	CM_MOVE_STORE_MEPA_OBJECT	= 45,
	MC_MOVE_STORE_MEPA_OBJECT	= 46,

	CM_BUY_STORE_FLOOR_TILE 	= 47,
	MC_BUY_STORE_FLOOR_TILE 	= 48,
	CM_BUY_STORE_WALL_OBJECT 	= 49,
	MC_BUY_STORE_WALL_OBJECT 	= 50,
	CM_BUY_STORE_NORMAL_OBJECT = 51,
	MC_BUY_STORE_NORMAL_OBJECT = 52,
	CM_BUY_STORE_COOP_OBJECT	= 53,
	MC_BUY_STORE_COOP_OBJECT	= 54,
	CM_BUY_STORE_MEPA_OBJECT	= 55,
	MC_BUY_STORE_MEPA_OBJECT	= 56,

	CM_SELL_STORE_FLOOR_TILE 	= 57,
	MC_SELL_STORE_FLOOR_TILE 	= 58,
	CM_SELL_STORE_WALL_OBJECT 	= 59,
	MC_SELL_STORE_WALL_OBJECT 	= 60,
	CM_SELL_STORE_NORMAL_OBJECT = 61,
	MC_SELL_STORE_NORMAL_OBJECT = 62,
	CM_SELL_STORE_COOP_OBJECT	= 63,
	MC_SELL_STORE_COOP_OBJECT	= 64,
	CM_SELL_STORE_MEPA_OBJECT	= 65,
	MC_SELL_STORE_MEPA_OBJECT	= 66,

	CM_HARVEST_STORE_COOP_OBJECT = 67,
	MC_HARVEST_STORE_COOP_OBJECT = 68,

	CM_SELECT_MAKE_COOKING		= 69,	
	MC_SELECT_MAKE_COOKING		= 70,	

	CM_HARVEST_STORE_COOKING_OBJECT = 71,
	MC_HARVEST_STORE_COOKING_OBJECT = 72,


	CM_LOAD_FRIEND_LIST			= 73,											// 친구목록 
	MC_LOAD_FRIEND_LIST         = 74,                                           // 친구목록 

	/// <summary>
	/// This code has no CM_ partner, so it arrives unrequested and must be handled without a
	/// pending request.
	/// </summary>
	MC_SEND_LEVEL_UP			= 75,											// 레벨업을 했다는 사실을 알려준다 

	CM_BUY_ETC_ITEM				= 76,											// 탕 & 봉봉 & 사탕 구매 
	MC_BUY_ETC_ITEM				= 77,

	CM_LOAD_COOPSTATE			= 78,											// 콥 신청상태를 받는다 
	MC_LOAD_COOPSTATE			= 79,

	CM_REQUEST_COOP				= 80,											// 동업 신청 	
	MC_REQUEST_COOP				= 81,
	/// <summary>
	/// This is an extra answer to the coop request, on top of MC_REQUEST_COOP.
	/// </summary>
	MC_INSERT_COOPSTATE			= 82,											// 콥 받은상태를 내려준다 

	CM_ACCEPT_COOP				= 83,											// 콥 수락 
	MC_ACCEPT_COOP				= 84,
	/// <summary>
	/// This follows MC_ACCEPT_COOP as a second reply for the same request.
	/// </summary>
	MC_ACCEPT_COOPSTATE			= 85,											// 수락 결과를 알려준다 

	CM_REJECT_COOP				= 86,											// 콥 거부 
	MC_REJECT_COOP				= 87,
	MC_REJECT_COOPSTATE			= 88,											// 거부 결과를 알려준다 

	CM_FIRST_AUTO_REJECT		= 89,											// 콥 자동거부 	(1일 경과후)	소멸D/B
	MC_FIRST_AUTO_REJECT		= 90,

	CM_SECOND_AUTO_HARVEST		= 91,											// 콥 자동타결 	(2일 경과후)	후속조치필요 
	MC_SECOND_AUTO_HARVEST		= 92,
	/// <summary>
	/// This comes after MC_SECOND_AUTO_HARVEST and has no request of its own.
	/// </summary>
	MC_GET_COOP_HARVEST			= 93,											// 콥으로 수확한 최종 수확물을 내려준다 : ( 1.1개), ( 1, 2개 ) 

	CM_LOAD_FINISH_COOP			= 94,											// 완료리스트를 갖고온다 
	MC_LOAD_FINISH_COOP			= 95,

	CM_FINISH_REJECT_COOP		= 96,											// 완료리스트 확인 
	MC_FINISH_REJECT_COOP		= 97,

	CM_FINISH_COOP_HARVEST		= 98,											// 완료리스트 콥 수확하기 
	MC_FINISH_COOP_HARVEST		= 99,

	CM_REQUEST_MEPA				= 100,											// 맵파 받기 
	MC_REQUEST_MEPA				= 101,

	CM_ACCEPT_MEPA				= 102,											// 맵파 확인 
	MC_ACCEPT_MEPA				= 103,

	CM_LOAD_SECRET_RECIPE		= 104,											// 요리책 리스트 ( + 버튼 ) 
	MC_LOAD_SECRET_RECIPE		= 105,

	CM_BUY_SECRET_RECIPE		= 106,											// 요리책 구매 		: 재화 - 요리책 / 단, + 버튼누를때 갖고 오지 않은 값은 강제로 order물어서 가져온다 
	MC_BUY_SECRET_RECIPE		= 107,

	CM_SELL_SECRET_RECIPE		= 108,											// 요리책 프로포즈	: 재화 - 돈
	MC_SELL_SECRET_RECIPE		= 109,

	CM_MANAGER_MIDDLE_CALC		= 110,											// 매니저 계산결과 
	MC_MANAGER_MIDDLE_CALC		= 111,

	CM_MANAGER_HARVEST			= 112,											// 매니저 수확하기
	MC_MANAGER_HARVEST			= 113,

	CM_BUY_DOLLAR_ITEM			= 114,											// 유료아이템 구매 
	MC_BUY_DOLLAR_ITEM			= 115,

	CM_MANAGER_UPGRADE_GRADE	= 116,											// 매니저 레벨업
	MC_MANAGER_UPGRADE_GRADE	= 117,

	CM_INTERIOR_FAST_BUILDING	= 118,											// 가구 건설 속도 업그레이드
	MC_INTERIOR_FAST_BUILDING	= 119,

	CM_INTERIOR_FAST_HARVEST	= 120,											// 가구 수확 속도 업그레이드	( 돈단위 )
	MC_INTERIOR_FAST_HARVEST	= 121,

	CM_COOK_FAST_HARVEST		= 122,											// 요리 수확 속도 업그레이드	( 코인단위 )
	MC_COOK_FAST_HARVEST		= 123,

	CM_INTERIOR_UPGRADE			= 124,											// 가구 업그레이드
	MC_INTERIOR_UPGRADE			= 125,

	CM_LOAD_ING_QUEST			= 126,											// 진행되는 퀘스트 정보 가져오기
	MC_LOAD_ING_QUEST			= 127,

	CM_GET_NEW_QUEST			= 128,											// 퀘스트 신규등록 
	MC_GET_NEW_QUEST			= 129,

	CM_UPDATE_INGQUEST_CURCOUNT = 130,											// 진행중인 퀘스트 카운트 올리기
	MC_UPDATE_INGQUEST_CURCOUNT = 131,

	/// <summary>
	/// Quest completion takes two steps: this state update comes first, and CM_COMPLETE_QUEST comes
	/// second.
	/// </summary>
	CM_UPDATE_INGQUEST_STATE	= 132,											// 첫번째 완료 상태 업데이트 ( stand_update ..? )
	MC_UPDATE_INGQUEST_STATE	= 133,

	CM_COMPLETE_QUEST			= 134,											// 2번째 완료 상태 업데이트 ( receive_update )
	MC_COMPLETE_QUEST			= 135,

	/// <summary>
	/// The comment allows this code even while the reward is still unclaimed.
	/// </summary>
	CM_USE_CANDY_END_QUEST		= 136,											// 사탕사용으로 퀘스트 끝내기 ( state = -1code 진입 / 보상못 받은 상태에서도 사용 가능 )		
	MC_USE_CANDY_END_QUEST		= 137,

	//===================================================
	CM_MOVE_FRIEND_GLOVE		= 138,											// 타인 장갑 사용 - ( 집안 이동 ) 
	MC_MOVE_FRIEND_GLOVE		= 139,	

	CM_EDIT_SCALE				= 140,											// 타인 집안데이터 조회 : 편집모드 
	MC_EDIT_SCALE				= 141,										
	//===================================================

	CM_ACTION_FRIEND			= 142,											// 타인 집안으로 이동시 동기화 해야 할 좌표값 
	MC_ACTION_FRIEND			= 143,

	//---------------------------------------------------
	// 부가정보
	CM_SET_MYINTRODUCE			= 144,											// 나를 소개한다 
	MC_SET_MYINTRODUCE			= 145,

	CM_SET_MYPICTURE			= 146,											// 나를 촬영한다 
	MC_SET_MYPICTURE			= 147,

	CM_LOAD_MESSAGE				= 148,											// 매일선물이 신규등록된다 
	MC_LOAD_MESSAGE				= 149,

	CM_SEND_MESSAGE				= 150,											// 친구에게 선물한다 
	MC_SEND_MESSAGE				= 151,											// 선물을 내려보낸다 

	CM_CONFIRM_MESSAGE			= 152,											// 매일선물 확인하기 
	MC_CONFIRM_MESSAGE			= 153,

	CM_LOAD_GIFT				= 154,											// 상점에서 선물함을 열었을때 
	MC_LOAD_GIFT				= 155,

	CM_SEND_GIFT				= 156,											// 다른 회원에게 선물보낸다 
	MC_SEND_GIFT				= 157,

	CM_CONFIRM_GIFT				= 158,											// 선물함에서 확인했을때 ( 코드 사용 ) 
	MC_CONFIRM_GIFT				= 159,

	CM_RECEIVE_GIFT				= 160,											// 선물함에서 받기 
	MC_RECEIVE_GIFT				= 161,	
	
	CM_LOAD_NOTICE				= 162,											// 공지사항 
	MC_LOAD_NOTICE				= 163,

	CM_SEND_COMMENT				= 164,											// 코멘트 입력 
	MC_SEND_COMMENT				= 165,

	CM_LOAD_COMMENT				= 166,											// 코멘트 리스트 	: gallery (필살기) & main 
	MC_LOAD_COMMENT				= 167,
	//---------------------------------------------------
	//
	CM_LOAD_FRIEND_BASEINFO		= 168,											// 사이드 정보 패널에서 정보를 땡겨 온다 
	MC_LOAD_FRIEND_BASEINFO		= 169,		

	CM_LOAD_INTRODUCE_INFO	= 170,											// 자기소개 
	MC_LOAD_INTRDUCE_INFO		= 171,

	CM_LOAD_FRIENDCOUNT_INFO	= 172,											// 친구 카운트 
	MC_LOAD_FRIENDCOUNT_INFO	= 173,


	CM_SEARCH_FRIEND_ID			= 174,											// 아이디를 이용한 친구 검색 
	MC_SEARCH_FRIEND_ID			= 175,

	CM_RECOMMEND_FRIEND			= 176,											// 추천 친구 목록
	MC_RECOMMEND_FRIEND			= 177,

	//---------------------------------------------------

	CM_REQ_FACEBOOK_FRIEND_STATE = 178,	// 페이스북 - 친구[게임을 한] 목록을 응답한다 
	MC_REQ_FACEBOOK_FRIEND_STATE = 179,

	// ==============================================================================================
	MC_NEW_ARRIVE_MESSAGE		= 180, // 반드시 읽어야 하는 메세지가 도착

	CM_ACTIVE_STORE_COOP_OBJECT	= 181,// 보상사탕, 잠탕
	MC_ACTIVE_STORE_COOP_OBJECT	= 182,

	//---------------------------------------------------
	CM_EVENT_UP_VALUE			= 183,											// 초기값이 만들어지고 데이터를 업데이트 한다 
	MC_EVENT_UP_VALUE			= 184,

	CM_UPDATE_OPTION			= 185,											// 옵션 설정 
	MC_UPDATE_OPTION			= 186,

	CM_UPDATE_OPENING			= 187,											// 오프닝 여부 ( 1 - 시작 / 2 - 끝 ) 
	MC_UPDATE_OPENING			= 188,

	CM_UPDATE_STAR_POPUP		= 189,											// 성급 승격 	/ 재접시 사용 X
	MC_UPDATE_STAR_POPUP		= 190,

	CM_LOG_PAYMENT				= 191,											// 결재 로그값
	MC_LOG_PAYMENT				= 192,


	//---------------------------------------------------
	// 게임 서버연결 시도
	CM_TEST_PING				= 193,
	MC_TEST_PING				= 194,

	//---------------------------------------------------
	// 비밀편지
	CM_CHECK_MYSTERY_LETTER		= 195,				// 비밀편지 존재 여부 
	MC_CHECK_MYSTERY_LETTER		= 196,

	CM_SHOW_MYSTERY_LETTER		= 197,				// 비밀편지 일기 
	MC_SHOW_MYSTERY_LETTER		= 198,

	CM_LOAD_MYSTERY_LETTER		= 199,				// 비밀편지 로드
	MC_LOAD_MYSTERY_LETTER		= 200,

	CM_REQUEST_FRIEND_MYSTERY_LETTER = 201,			// 친구의 비밀편지 리퀘스트 
	MC_REQUEST_FRIEND_MYSTERY_LETTER = 202,

	//---------------------------------------------------
	// 인벤토리
	CM_INVEN_LOAD              = 203,
	MC_INVEN_LOAD              = 204,

	CM_RESETNEW_INVEN          = 205,
	MC_RESETNEW_INVEN          = 206,

	CM_EQUIP_INVENITEM         = 207,
	MC_EQUIP_INVENITEM         = 208,

	CM_DELETE_INVENITEM        = 209,
	MC_DELETE_INVENITEM        = 210,

	CM_INVEN_SIZEUP            = 211,
	MC_INVEN_SIZEUP            = 212,

	//---------------------------------------------------
	// 스페셜 게스트
	CM_LOAD_GUEST_EVENT		   = 213,
	MC_LOAD_GUEST_EVENT		   = 214,

	CM_HARVEST_GUEST_EVENT	   = 215,
	MC_HARVEST_GUEST_EVENT	   = 216,

	//---------------------------------------------------
	// 상시 퀘스트
	CM_LOAD_ALWAYS_QUEST			= 217,	// 상시퀘스트
	MC_LOAD_ALWAYS_QUEST			= 218,

	CM_GET_NEW_ALWAYS_QUEST			= 219,	// 상시퀘스트 신규등록
	MC_GET_NEW_ALWAYS_QUEST			= 220,

	CM_UPDATE_ALWAYS_QUEST_CURCOUNT	= 221,	// 상시퀘스트카운트 갱신업그레이드
	MC_UPDATE_ALWAYS_QUEST_CURCOUNT	= 222,

	CM_UPDATE_ALWAYS_QUEST_STATE	= 223,	// 상시퀘스트 첫번째 완료 상태로 갱신
	MC_UPDATE_ALWAYS_QUEST_STATE	= 224,

	CM_COMPLETE_ALWAYS_QUEST		= 225,	// 상시퀘스트 2번째 완료 상태로 갱신 ( 상시퀘스트 완료 )
	MC_COMPLETE_ALWAYS_QUEST		= 226,

	CM_USE_CANDY_END_ALWAYS_QUEST	= 227,	// 상시퀘스트 사탕으로 즉시 완료
	MC_USE_CANDY_END_ALWAYS_QUEST	= 228,

	//---------------------------------------------------
	// 소셜퀘스트
	CM_LOAD_SOCIAL_QUEST			= 229,	// 소셜퀘스트
	MC_LOAD_SOCIAL_QUEST			= 230,

	CM_LOAD_SOCIAL_FRIEND			= 231,
	MC_LOAD_SOCIAL_FRIEND			= 232,

	CM_GET_NEW_SOCIAL_QUEST			= 233,	// 소셜퀘스트 신규등록
	MC_GET_NEW_SOCIAL_QUEST			= 234,

	CM_UPDATE_SOCIAL_QUEST_CURCOUNT	= 235,	// 소셜퀘스트카운트 갱신업그레이드
	MC_UPDATE_SOCIAL_QUEST_CURCOUNT	= 236,

	/// <summary>
	/// These comments say 상시 but the codes are the social quest variants.
	/// </summary>
	CM_UPDATE_SOCIAL_QUEST_STATE	= 237,	// 상시퀘스트 첫번째 완료 상태로 갱신
	MC_UPDATE_SOCIAL_QUEST_STATE	= 238,

	CM_COMPLETE_SOCIAL_QUEST		= 239,	// 상시퀘스트 2번째 완료 상태로 갱신 ( 상시퀘스트 완료 )
	MC_COMPLETE_SOCIAL_QUEST		= 240,

	CM_USE_CANDY_END_SOCIAL_QUEST	= 241,	// 상시퀘스트 사탕으로 즉시 완료
	MC_USE_CANDY_END_SOCIAL_QUEST	= 242,

	CM_LOAD_SOCIAL_FRIEND_GIFT		= 243,	// 소셜퀘스트 선물 목록 불러오기
	MC_LOAD_SOCIAL_FRIEND_GIFT		= 244,

	CM_GET_SOCIAL_FRIEND_GIFT		= 245,	// 소셜퀘스트 선물 수령
	MC_GET_SOCIAL_FRIEND_GIFT		= 246,

	//---------------------------------------------------
	// 시즌 퀘스트
	CM_LOAD_SEASON_QUEST			= 247,	// 시즌퀘스트
	MC_LOAD_SEASON_QUEST			= 248,

	CM_GET_NEW_SEASON_QUEST			= 249,	// 시즌퀘스트 신규등록
	MC_GET_NEW_SEASON_QUEST			= 250,

	CM_UPDATE_SEASON_QUEST_CURCOUNT	= 251,	// 시즌퀘스트카운트 갱신업그레이드
	MC_UPDATE_SEASON_QUEST_CURCOUNT	= 252,

	CM_UPDATE_SEASON_QUEST_STATE	= 253,	// 상시퀘스트 첫번째 완료 상태로 갱신
	MC_UPDATE_SEASON_QUEST_STATE	= 254,

	CM_COMPLETE_SEASON_QUEST		= 255,	// 상시퀘스트 2번째 완료 상태로 갱신 ( 상시퀘스트 완료 )
	MC_COMPLETE_SEASON_QUEST		= 256,

	CM_USE_CANDY_END_SEASON_QUEST	= 257,	// 상시퀘스트 사탕으로 즉시 완료
	MC_USE_CANDY_END_SEASON_QUEST	= 258,

	//---------------------------------------------------
	// 카카오 탈퇴
	CM_KAKAO_UNREGISTER = 259,	// 카카오 탈퇴시
	MC_KAKAO_UNREGISTER = 260,

	//---------------------------------------------------
	// 상시퀘스트 사탕으로 즉시 완료	( 시간 )
	CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME = 261,	// 상시퀘스트 사탕으로 즉시 완료	( 시간 )
	MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME = 262,

	// 하트교환소
	// 우정의 하트 선물하기
	CM_GIVE_HEART_FRIEND = 263,	// 우정의 하트 선물
	MC_GIVE_HEART_FRIEND = 264,

	CM_LOAD_HEART_FROM_FRIEND = 265, // 우정의 하트 불러오기 ( 친구 목록 )
	MC_LOAD_HEART_FROM_FRIEND = 266,

	CM_GET_HEART_FROM_FRIEND = 267, // 우정의 하트 받기
	MC_GET_HEART_FROM_FRIEND = 268,

	//---------------------------------------------------
	// 튜토리얼 완료 상태 업데이트
	CM_UPDATE_TUTORIAL = 269, // 튜토리얼
	MC_UPDATE_TUTORIAL = 270,

	// 알릴사항 유무확인
	MC_REQUEST_ALARM = 271, 

	//---------------------------------------------------
	// 출석부 이벤트
	CM_DAILY_CHECK_EVENT = 272, // 출석부 이벤트
	MC_DAILY_CHECK_EVENT = 273,

	//---------------------------------------------------
	// 카카오톡 초대 이벤트
	CM_CHECK_KAKAO_INVITE = 274, // 카카오톡 초대 확인 <- 랜딩페이지
	MC_CHECK_KAKAO_INVITE = 275,

	CM_KAKAO_FRIEND_INVITE = 276, // 카카오톡 초대시
	MC_KAKAO_FRIEND_INVITE = 277,

	CM_LOAD_KAKAO_INVITE_COUNT = 278, // 카카오톡 초대 참여자 수
	MC_LOAD_KAKAO_INVITE_COUNT = 279,

	//---------------------------------------------------
	// 인테리어 재료상자
	CM_INVEN_INTERIOR_INPUT = 280,
	MC_INVEN_INTERIOR_INPUT = 281,

	CM_INVEN_INTERIOR_OUTPUT = 282,
	MC_INVEN_INTERIOR_OUTPUT = 283,

	//---------------------------------------------------
	// 쉐프
	CM_LOAD_CHEF_STATE = 284, // 쉐프 요린사 정보
	MC_LOAD_CHEF_STATE = 285,

	CM_LOAD_CHEF_MISSION_STATE = 286, //쉐프 관련 정보
	MC_LOAD_CHEF_MISSION_STATE = 287,

	//---------------------------------------------------
	// 레시피
	CM_LOAD_CHEF_MENU_STATE = 288, // 레시피 정보
	MC_LOAD_CHEF_MENU_STATE = 289,

	CM_PASS_CHEF_MISSION = 290, // 미션 클리어
	MC_PASS_CHEF_MISSION = 291,

	CM_BUY_CHEF = 292, // 쉐프 구매
	MC_BUY_CHEF = 293,
	
	CM_MENU_PASS_LEVEL = 294, // 레시피단계 올리기
	MC_MENU_PASS_LEVEL = 295,

	/// <summary>
	/// This code has no CM_ partner. It arrives alongside the menu level flow.
	/// </summary>
	MC_MENU_UP_BONUS = 296,

	//---------------------------------------------------
	// 인증
	CM_REQUEST_AUTHENTICODE = 297,
	MC_REQUEST_AUTHENTICODE = 298,

	CM_REQUEST_RECEIPT = 299,
	MC_REQUEST_RECEIPT = 300,

	// 친구추천
	CM_RECOMMENDER_CHECK = 301,
	MC_RECOMMENDER_CHECK = 302,

	CM_SEND_RECOMMENDER = 303,
	MC_SEND_RECOMMENDER = 304,

	CM_RECOMMENDER_COUNT = 305,
	MC_RECOMMENDER_COUNT = 306,

	CM_CONNECT_EVENT_UP = 307, // 보상 확인
	MC_CONNECT_EVENT_UP = 308,

	/// <summary>
	/// No MC_ reply is listed here. The next value, 310, already belongs to the gotcha group.
	/// </summary>
	CM_NEW_MAKE_ACCOUNT = 309, // 계정 생성 (구글플레이, 폐이스북)

	//---------------------------------------------------
	// 가챠
	CM_LOAD_FREE_GOTCHA = 310,
	MC_LOAD_FREE_GOTCHA = 311,

	CM_ACTION_GOTCHA = 312,
	MC_ACTION_GOTCHA = 313,

	CM_ACTIVE_FROM_CANDY_COOP_OBJECT = 314,
	MC_ACTIVE_FROM_CANDY_COOP_OBJECT = 315,

	/// <summary>
	/// This code is server-sent only.
	/// </summary>
	MC_GOTCHA_ALARM = 316,

	//---------------------------------------------------
	// 장미
	CM_GIVE_ROSE = 317,
	MC_GIVE_ROSE = 318,

	// 방명록
	CM_LOAD_GUESTBOOK = 319,
	MC_LOAD_GUESTBOOK = 320,

	CM_SEND_GUESTBOOK = 321,
	MC_SEND_GUESTBOOK = 322,

	CM_DELETE_GUESTBOOK = 323,
	MC_DELETE_GUESTBOOK = 324,

	// 장미랭킹
	CM_LOAD_ROSE_RANKING = 325,
	MC_LOAD_ROSE_RANKING = 326,

	CM_LOAD_ROSE_REWARD_ABLE = 327,
	MC_LOAD_ROSE_REWARD_ABLE = 328,

	CM_REWARD_ROSE_ITEM = 329,
	MC_REWARD_ROSE_ITEM = 330,

	CM_LOAD_FRIEND_ROSERANK = 331,
	MC_LOAD_FRIEND_ROSERANK = 332,

	//---------------------------------------------------
	// 공지사항
	CM_NOTICE_SEND_ALLUSER = 333,
	MC_NOTICE_SEND_ALLUSER = 334,

	//---------------------------------------------------
	// 레벨랭킹
	CM_LOAD_FRIEND_LEVEL_LIST = 335,
	MC_LOAD_FRIEND_LEVEL_LIST = 336,

	// EXP 랭킹
	CM_LOAD_EXP_RANKING = 337,
	MC_LOAD_EXP_RANKING = 338,

	CM_LOAD_MY_EXP_RANK = 339,
	MC_LOAD_MY_EXP_RANK = 340,

	CM_LOAD_FRIEND_EXPRANK = 341,
	MC_LOAD_FRIEND_EXPRANK = 342,

	// 소셜포인트 랭킹
	CM_LOAD_SOCIALPOINT_RANKING = 343,
	MC_LOAD_SOCIALPOINT_RANKING = 344,

	CM_LOAD_MY_SOCIALPOINT_RANK = 345,
	MC_LOAD_MY_SOCIALPOINT_RANK = 346,

	CM_LOAD_FRIEND_SOCIALPOINT_RANK = 347,
	MC_LOAD_FRIEND_SOCIALPOINT_RANK = 348,

	//---------------------------------------------------
	// 슬립유저 초대
	CM_LOAD_CHECK_SLEEP_USER = 349,
	MC_LOAD_CHECK_SLEEP_USER = 350,

	CM_SEND_SLEEP_USER_INVITE = 351,
	MC_SEND_SLEEP_USER_INVITE = 352,

	CM_REWARD_SLEEP_USER_INVITE = 353,
	MC_REWARD_SLEEP_USER_INVITE = 354,

	CM_SEND_BUY_COOP = 355,
	MC_SEND_BUY_COOP = 356,

	//---------------------------------------------------
	// 구글
	CM_CHECK_LOGIN = 357,
	MC_CHECK_LOGIN = 358,

	CM_REQ_GOOGLE_FRIEND_STATE = 359,	// 구글 - 친구[게임을 한] 목록을 응답한다 
	MC_REQ_GOOGLE_FRIEND_STATE = 360,

	CM_REQUEST_RALRATIA_CPI = 361,
	/// <summary>
	/// This is the last game code. Values 363 to 399 are unassigned.
	/// </summary>
	MC_REQUEST_RALRATIA_CPI = 362,
	//---------------------------------------------
	// 테스트 : 추가 정보
	CM_TEST_SETINFO				= 400,											// 테스트용으로 제작중이다 
	MC_TEST_SETINFO				= 401,

	// -----------------------
	END 						= 402,
	// -----------------------
	// 로드밸넌서 <-> 게임서버
	CLb_BEGIN	= 24000,
	CLb_SEND_VILLAGESERVER_INFO	= 24001,
	LbC_SEND_VILLAGESERVER_INFO	= 24002,
	
	// 추가 또는 연결 끊긴 게임 서버에 정보넘김
	CLb_SEND_NEW_GAMESERVER_INFO	= 24003,	// to LoginBalancingServer
	LbC_SEND_NEW_GAMESERVER_INFO	= 24004,

	/// <summary>
	/// Implicitly 24005. It is the exclusive bound of the load balancer range.
	/// </summary>
	CLb_END,
	//---------------------------------------------
};
