/*
 * Shows the social message board: six language-category radio buttons, five comment rows per page
 * and a write button. Open picks a category from the server-known language, and Click_Board
 * recolours the category labels, shows the board and restarts at page 1. Each page change hides
 * all rows, sends PK_CM_LOAD_COMMENT with the category's language code and the page, and shows a
 * loading indicator. Recv_MC_LOAD_COMMENT then fills the rows in arrival order through
 * mCurTextCount. Posting through WriteBox sends PK_CM_SEND_COMMENT with the same code and reloads
 * page 1, and tapping a row's picture opens the writer's info tab.
 */
using UnityEngine;

public class Tap_Board : Tap_
{
    /// <summary>
    /// Five comment rows per page; the six-element arrays below hold one entry per eCategory value
    /// before Max.
    /// </summary>
    private const int BoardsPerPage = 5;
	/// <summary>
	/// Indexed by (int)eCategory, so slot 0 is all, 1 en, 2 zh_hans, 3 zh_hant, 4 ja and 5 ko;
	/// Initialize fills them out of order but at those indices.
	/// </summary>
	private UILabel[]				m_LB_Boards = new UILabel[6];
	private int[]					m_BoardText_Code = new int[6];
    private UICheckbox[]			m_CB_Boards = new UICheckbox[6];
    private GameObject              mMainObj;
    private Color                   mNormalColor;
    private Color                   mActiveColor;
	// 카테고리 체크용
	private enum		eCategory
	{
		all,
		en,
		zh_hans,
		zh_hant,
		ja,
		ko,
		
		Max
	};
    /// <summary>
    /// Read by both Send_Load_Comment and OnCloseWriteBox to pick the language code.
    /// </summary>
    private eCategory               m_selectedCategory;
    private GameObject              mWrite;
    private GameObject              mNews;
    private GameObject              mBoards;

    private BoardNode[]             mBoardNodes;
    /// <summary>
    /// Counts from 1 once a load has run: ResetBoard sets 0, and ShowNextBoards raises it to 1
    /// before sending.
    /// </summary>
    private int                     mBoardPage;


    /// <summary>
    /// Next row to fill from a reply; _ClearList resets it to 0.
    /// </summary>
    private int                     mCurTextCount;
    public override void Initialize()
    {
        base.Initialize();

		DGColor	dgColor = mParent.GetComponent<DGColor>();
		mActiveColor = dgColor.GetColor("socialBoard_radio_active");
		mNormalColor = dgColor.GetColor("socialBoard_radio_normal");

        mMainObj = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialBoard", mParent.transform);
        Initialize_text(mMainObj, "ui_socialBoard_txt_write", 70000690);
		ObjLoader.SetInvoke( mMainObj.transform, mSocial.transform );
		
		m_LB_Boards[0] = Util.FindChild(mMainObj, "ui_socialBoard_txt_board"		).GetComponent<UILabel>();
		m_LB_Boards[1] = Util.FindChild(mMainObj, "ui_socialBoard_txt_board_en"		).GetComponent<UILabel>();
		m_LB_Boards[4] = Util.FindChild(mMainObj, "ui_socialBoard_txt_board_ja"		).GetComponent<UILabel>();
		m_LB_Boards[5] = Util.FindChild(mMainObj, "ui_socialBoard_txt_board_ko"		).GetComponent<UILabel>();
		m_LB_Boards[2] = Util.FindChild(mMainObj, "ui_socialBoard_txt_board_hans"	).GetComponent<UILabel>();
		m_LB_Boards[3] = Util.FindChild(mMainObj, "ui_socialBoard_txt_board_hant"	).GetComponent<UILabel>();
		
		m_BoardText_Code[0] = 70000812;	// 전세계
		m_BoardText_Code[1] = 70000808;	// en	
		m_BoardText_Code[4] = 70000811;	// ja
		m_BoardText_Code[5] = 70000807;	// ko	
		m_BoardText_Code[2] = 70000809;	// hans
		m_BoardText_Code[3] = 70000810;	// hant
		
		m_CB_Boards[0] = Util.FindChild(mMainObj, "ui_socialBoard_bt_board"		).GetComponent<UICheckbox>();
		m_CB_Boards[1] = Util.FindChild(mMainObj, "ui_socialBoard_bt_board_en"		).GetComponent<UICheckbox>();
		m_CB_Boards[4] = Util.FindChild(mMainObj, "ui_socialBoard_bt_board_ja"		).GetComponent<UICheckbox>();
		m_CB_Boards[5] = Util.FindChild(mMainObj, "ui_socialBoard_bt_board_ko"		).GetComponent<UICheckbox>();
		m_CB_Boards[2] = Util.FindChild(mMainObj, "ui_socialBoard_bt_board_hans"	).GetComponent<UICheckbox>();
		m_CB_Boards[3] = Util.FindChild(mMainObj, "ui_socialBoard_bt_board_hant"	).GetComponent<UICheckbox>();
		
        mNews = Util.FindChild(mMainObj, "ui_socialBoard_news");
        mBoards = Util.FindChild(mMainObj, "ui_socialBoard_board");
        mWrite = Util.FindChild(mMainObj, "ui_socialBoard_bt_write");
        // Each of the five rows is looked up by name with its index appended, for example
        // ui_socialBoard_board2, and its picture button gets the matching message name, for
        // example ui_socialBoard_bt_img2.
        mBoardNodes = new BoardNode[BoardsPerPage];
        for (int i=0; i<BoardsPerPage; ++i)
        {
            mBoardNodes[i] = new BoardNode();
			GameObject obj = Util.FindChild(mBoards, "ui_socialBoard_board"+i);
			mBoardNodes[i].mObj = obj;
			mBoardNodes[i].mPic = Util.FindChild(obj, "ui_socialBoard_img_photo0").GetComponent<WebImageLoader>();
			mBoardNodes[i].mName = Util.FindChild(obj, "ui_socialBoard_txt_lv0").GetComponent<UILabel>();
			mBoardNodes[i].mLevel = Util.FindChild(obj, "ui_socialBoard_txt_lvNum0").GetComponent<UILabel>();
			mBoardNodes[i].mText = Util.FindChild(obj, "ui_socialBoard_txt_talk0").GetComponent<UILabel>();
			mBoardNodes[i].mTime = Util.FindChild(obj, "ui_socialBoard_txt_time0").GetComponent<UILabel>();
			UIButtonMessage bm  = Util.FindChild(obj, "ui_socialBoard_bt_img0").GetComponent<UIButtonMessage>();
			bm.functionName = "ui_socialBoard_bt_img" + i;
        }
    }

    /// <summary>
    /// Hides the news alarm, then opens the category that matches the language from
    /// Global.Get_Known_LC_for_Server; any language not listed falls back to en. Each open
    /// therefore reloads page 1.
    /// </summary>
    public override void Open()
    {
		string	ClassName = GetType().ToString();
		
        ObjLoader.SetLayer_UI_PopUp(mMainObj);
		
		ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_socialBoard_img_newsAlram"));
        mSocial.ShowDrateRelIcon();
		switch (Global.Get_Known_LC_for_Server())
		{
		case eLanguage.Korea :
			Click_Board( eCategory.ko );
			break;
		case eLanguage.Japanese :
			Click_Board( eCategory.ja );
			break;
		case eLanguage.Traditional_Chinese :
			Click_Board( eCategory.zh_hant );
			break;
		case eLanguage.Simplified_Chinese :
			Click_Board( eCategory.zh_hans );
			break;
		default :
			Click_Board( eCategory.en );
			break;
		}
	}
    
    public override void Close()
    {
        base.Close();
        ObjLoader.SetLayer_Not_Render(mMainObj);
    }

	public override void				TopLeftButtonEvent()
	{
	}
	
    /// <summary>
    /// Checks only the chosen category's checkbox and colours its label with mActiveColor, and the
    /// others with mNormalColor, by putting NGUITools.LabelColor before the string for
    /// m_BoardText_Code. The news panel is hidden and the board and write button are shown before
    /// page 1 is requested.
    /// </summary>
    void Click_Board( eCategory _selected )
    {
		m_selectedCategory	= _selected;
		Util.Log("@@@ Click Board = " + _selected);
		
		ObjLoader.Show_UI(mNews, false);
		
		for (int i=0; i<(int)eCategory.Max; i++)
		{
			if (i == (int)_selected)
			{
				m_CB_Boards[i].isChecked = true;
				m_LB_Boards[i].text = NGUITools.LabelColor(mActiveColor) + csvLoader.m_string_common.GetName(m_BoardText_Code[i]);
			}
			else
			{
				m_CB_Boards[i].isChecked = false;
				m_LB_Boards[i].text = NGUITools.LabelColor(mNormalColor) + csvLoader.m_string_common.GetName(m_BoardText_Code[i]);
			}
		}		
		
        ObjLoader.SetLayer_UI_PopUp(mBoards);
        ObjLoader.SetLayer_UI_PopUp(mWrite);
        ResetBoard();
    }
	public void ui_socialBoard_bt_board_ja()		{	Click_Board( eCategory.ja		);	}
	public void ui_socialBoard_bt_board_ko()		{	Click_Board( eCategory.ko		);	}
	public void ui_socialBoard_bt_board_en()		{	Click_Board( eCategory.en		);	}
	public void ui_socialBoard_bt_board_hans()		{	Click_Board( eCategory.zh_hans	);	}
	public void ui_socialBoard_bt_board_hant()		{	Click_Board( eCategory.zh_hant	);	}
	public void ui_socialBoard_bt_board()			{	Click_Board( eCategory.all		);	}
    

    /// <summary>
    /// Setting 0 first lets the increment in ShowNextBoards land on page 1.
    /// </summary>
    public void ResetBoard()
    {
        mBoardPage = 0;
        ShowNextBoards();
    }

	/// <summary>
	/// Hides every row; rows reappear only as Recv_MC_LOAD_COMMENT fills them, so a short page
	/// leaves the rest hidden.
	/// </summary>
	void _ClearList()
	{
		mCurTextCount = 0;
		for (int i=0; i<BoardsPerPage; ++i)
		{
			ObjLoader.SetLayer_Not_Render(mBoardNodes[i].mObj);
		}
	}
    /// <summary>
    /// No upper limit is checked here, so a page after the last one is still requested.
    /// </summary>
    void ShowNextBoards()
    {
		_ClearList();
		++mBoardPage;
		Send_Load_Comment();
		UiMain.Show_Loading_Test(true, false);
    }

	/// <summary>
	/// On page 1 the page stays at 1 and the same page is requested again.
	/// </summary>
	void ShowPrevBoards()
    {
        if (mBoardPage > 1) {
			--mBoardPage;
		}
		_ClearList();
		Send_Load_Comment();
		UiMain.Show_Loading_Test(true, false);
    }
	
	/// <summary>
	/// Category to language code: all is 255, zh_hans 7, zh_hant 6, ja 2, ko 0, and en or anything
	/// else 1. OnCloseWriteBox uses the same table, so both must change together. The (byte) page
	/// cast keeps only the low eight bits.
	/// </summary>
	void		Send_Load_Comment()
	{
		PK_CM_LOAD_COMMENT	_send = new PK_CM_LOAD_COMMENT();
		switch (m_selectedCategory)
		{
		case eCategory.all :
			_send.byLanguage_Code = (byte) 255;
			break;
		case eCategory.zh_hans :
			_send.byLanguage_Code = (byte) 7;
			break;
		case eCategory.zh_hant :
			_send.byLanguage_Code = (byte) 6;
			break;
		case eCategory.ja :
			_send.byLanguage_Code = (byte) 2;
			break;
		case eCategory.ko :
			_send.byLanguage_Code = (byte) 0;
			break;
		default :
			_send.byLanguage_Code = (byte) 1;
			break;
		}
		_send.byPage = (byte)mBoardPage;
		_send.Send();
	}
	
    public void ui_socialBoard_bt_write()
    {
        WriteBox.Show(Global.m_MyNickName, OnCloseWriteBox, 31);
    }

    /// <summary>
    /// Sends only when bRet is true. ResetBoard runs right after sending, not after a server reply,
    /// and returns the view to page 1.
    /// </summary>
    public void OnCloseWriteBox(bool bRet, string strMsg)
    {
        if (bRet)
        {
            PK_CM_SEND_COMMENT pk = new PK_CM_SEND_COMMENT();
            pk.szMessage = strMsg;
			switch (m_selectedCategory)
			{
			case eCategory.all :
			    pk.byLanguage_Code = (byte) 255;
				break;
			case eCategory.zh_hans :
				pk.byLanguage_Code = (byte) 7;
				break;
			case eCategory.zh_hant :
				pk.byLanguage_Code = (byte) 6;
				break;
			case eCategory.ja :
				pk.byLanguage_Code = (byte) 2;
				break;
			case eCategory.ko :
				pk.byLanguage_Code = (byte) 0;
				break;
			default :
				pk.byLanguage_Code = (byte) 1;
				break;
			}
            pk.Send();
            pk = null;

            ResetBoard();
        }
    }

    /// <summary>
    /// Fills rows starting at mCurTextCount, so entries from several reply packets for one page go
    /// on into consecutive rows until _ClearList runs. Each entry's fields are logged, then its row
    /// is shown with the level text (string 70000004 followed by the level), the ID, the formatted
    /// time, the message and the picture loaded by user key. The user key is kept for
    /// ui_socialBoard_bt_img.
    /// </summary>
    public void Recv_MC_LOAD_COMMENT(PK_MC_LOAD_COMMENT pPacket)
    {
        for (int i=0; i<pPacket.byArrayCount; ++i)
        {
            CFreeBoard board = pPacket.cFreeBoard[i];
            string strLog = i + "] iCommentKey  : " + board.iCommentKey + "\n";
            strLog += " iUser_Key  :" + board.iUser_Key + "\n";
            strLog += " szID  :" + board.szID + "\n";
            strLog += " byPictureFlag  :" + board.byPictureFlag + "\n";
            strLog += " szMessage  :" + board.szMessage + "\n";
            strLog += " i64CommentTime  :" + board.i64CommentTime + "\n";
            strLog += " byShow_Picture_Flag  :" + board.byShow_Picture_Flag + "\n";
            strLog += " level :" + board.byLevel;
            Util.Log(strLog);
            BoardNode node = mBoardNodes[mCurTextCount];
            ObjLoader.SetLayer_UI_PopUp(node.mObj);
            node.mKey = board.iUser_Key;
            node.mLevel.text = csvLoader.m_string_common.GetName(70000004) + board.byLevel;
            node.mName.text = board.szID;
            string strDate = Util.TimeValueToTimeString(board.i64CommentTime);
            node.mTime.text = strDate;
            node.mText.text = board.szMessage;
			node.mPic.SetImagePath(board.iUser_Key);
            mCurTextCount++;
        }
    }

    /// <summary>
    /// nIndex is the row position, 0 to 4; it opens the UserInfo tab for the user who wrote that
    /// row.
    /// </summary>
    public void ui_socialBoard_bt_img( int nIndex )
    {
        mSocial.OpenTap(eTaps.UserInfo, mBoardNodes[nIndex].mKey);
    }


    public void ui_socialBoard_bt_up()
    {
        ShowPrevBoards();
    }
    public void ui_socialBoard_bt_down()
    {
        ShowNextBoards();
    }

    
    /// <summary>
    /// Holds one board row's widgets plus the user key of the comment shown in it.
    /// </summary>
    private class BoardNode
    {
        public GameObject	mObj;
        public int			mKey;
		public WebImageLoader	mPic;
        public UILabel 		mName;
        public UILabel 		mText;
		public UILabel 		mLevel;
		public UILabel 		mTime;
    }
}
