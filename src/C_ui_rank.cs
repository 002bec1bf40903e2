using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ranking window (prefab ui_rank): roses, experience or social points (RankingInfo.mCurType), over
/// all users or over friends. RankingMgr / RankingMgr_Friend ask for pages; their answers clear the
/// rows (Clear) and fill them (Setting). Rows are prefab 3_scroll/ui_rank_scroll_con in the grid.
/// </summary>
public class C_ui_rank : UiBase
{
	private UIGrid			m_Grid;
	private List<RankNode>	m_Nodes = new List<RankNode>();
	private UICheckbox[]	m_CB_Type = new UICheckbox[(int)RankingInfo.eType.Max];
	private UICheckbox		m_CB_All;
	private UICheckbox		m_CB_Friend;
	private bool			m_IsFriend;
	private GameObject		m_GO_My;
	private UILabel			m_LB_MyRank;
	private UILabel			m_LB_MyValue;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Grid = Util.FindChild(m_pGO, "ui_rank_grid").GetComponent<UIGrid>();
		for (int i = 0; i < (int)RankingInfo.eType.Max; ++i)
		{
			m_CB_Type[i] = Util.FindChild(m_pGO, "ui_rank_bt_type" + i).GetComponent<UICheckbox>();
		}
		m_CB_All	= Util.FindChild(m_pGO, "ui_rank_bt_all").GetComponent<UICheckbox>();
		m_CB_Friend	= Util.FindChild(m_pGO, "ui_rank_bt_friend").GetComponent<UICheckbox>();
		m_GO_My		= Util.FindChild(m_pGO, "ui_rank_my");
		m_LB_MyRank	= Util.FindChild(m_GO_My, "ui_rank_txt_myRank").GetComponent<UILabel>();
		m_LB_MyValue	= Util.FindChild(m_GO_My, "ui_rank_txt_myValue").GetComponent<UILabel>();
	}

	/// <summary>
	/// Opens empty on the ranking of all users of RankingInfo.mCurType; the opener then asks
	/// RankingMgr for the first page.
	/// </summary>
	public override void Show()
	{
		base.Show();
		Set_Tabs(RankingInfo.mCurType, false);
		Clear();
	}

	void Set_Tabs(RankingInfo.eType _Type, bool _IsFriend)
	{
		RankingInfo.mCurType	= _Type;
		m_IsFriend				= _IsFriend;

		for (int i = 0; i < m_CB_Type.Length; ++i)
		{
			m_CB_Type[i].isChecked = (i == (int)_Type);
		}
		m_CB_All.isChecked		= !_IsFriend;
		m_CB_Friend.isChecked	= _IsFriend;
		// The player's own place comes with the exp and social point rankings of all users.
		ObjLoader.SetLayer_Not_Render(m_GO_My);
	}

	void Load(RankingInfo.eType _Type, bool _IsFriend)
	{
		Set_Tabs(_Type, _IsFriend);

		Clear();
		if (_IsFriend)
			RankingMgr_Friend.InitRanking();
		else
			RankingMgr.InitRanking();
	}

	public void Clear()
	{
		m_Grid.ClearItems();
		m_Nodes.Clear();
	}

	/// <summary>
	/// Fills row _Index (rows up to it are made as needed).
	/// </summary>
	public void Setting(int _Index, int _UserKey, int _Rank, string _ID, int _Value)
	{
		while (m_Nodes.Count <= _Index)
		{
			GameObject obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_rank_scroll_con");
			m_Grid.AddItem(obj.transform);

			RankNode node	= new RankNode();
			node.mObj		= obj;
			node.mRank		= Util.FindChild(obj, "ui_rank_scroll_txt_rank").GetComponent<UILabel>();
			node.mName		= Util.FindChild(obj, "ui_rank_scroll_txt_id").GetComponent<UILabel>();
			node.mValue		= Util.FindChild(obj, "ui_rank_scroll_txt_value").GetComponent<UILabel>();
			node.mPic		= Util.FindChild(obj, "ui_rank_scroll_img_photo").GetComponent<WebImageLoader>();
			m_Nodes.Add(node);

			ObjLoader.SetLayer(obj, m_pGO.layer);
			ObjLoader.SetLayer_Not_Render(obj);
		}

		RankNode n		= m_Nodes[_Index];
		n.mRank.text	= _Rank.ToString();
		n.mName.text	= _ID;
		n.mValue.text	= _Value.ToString();
		n.mPic.SetImagePath(_UserKey);
		ObjLoader.SetLayer(n.mObj, m_pGO.layer);

		m_Grid.Reposition();
	}

	/// <summary>
	/// The player's own rank and value, under the rows.
	/// </summary>
	public void Setting_My(int _Rank, int _Value)
	{
		m_LB_MyRank.text	= _Rank.ToString();
		m_LB_MyValue.text	= _Value.ToString();
		ObjLoader.SetLayer(m_GO_My, m_pGO.layer);
	}

	void ui_rank_bt_type0()		{ Load(RankingInfo.eType.Rose,	m_IsFriend);	}
	void ui_rank_bt_type1()		{ Load(RankingInfo.eType.Exp,	m_IsFriend);	}
	void ui_rank_bt_type2()		{ Load(RankingInfo.eType.SP,	m_IsFriend);	}
	void ui_rank_bt_all()		{ Load(RankingInfo.mCurType, false);	}
	void ui_rank_bt_friend()	{ Load(RankingInfo.mCurType, true);		}

	void ui_rank_bt_up()
	{
		if (m_IsFriend)
			RankingMgr_Friend.PrevRanking();
		else
			RankingMgr.PrevRanking();
	}

	void ui_rank_bt_down()
	{
		if (m_IsFriend)
			RankingMgr_Friend.NextRanking();
		else
			RankingMgr.NextRanking();
	}

	void ui_rank_bt_close()
	{
		Hide();
	}

	private class RankNode
	{
		public GameObject		mObj;
		public UILabel			mRank;
		public UILabel			mName;
		public UILabel			mValue;
		public WebImageLoader	mPic;
	}
}
