using UnityEngine;

/// <summary>
/// Popup for the rose-ranking reward (prefab ui_rewardRank): the rank reached, the roses it was
/// reached with, and the reward of the rose_rank_attribute band holding that rank. The reward itself
/// comes from the server; this only shows it, and offers to post the rank.
/// </summary>
public class C_ui_rewardRank : UiBase
{
	private UILabel		m_LB_Rank;
	private UILabel		m_LB_Rose;
	private UILabel		m_LB_Reward;
	private UISprite	m_SP_Reward;
	private int			m_Ranking;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_Rank	= Util.FindChild(m_pGO, "ui_rewardRank_txt_rank").GetComponent<UILabel>();
		m_LB_Rose	= Util.FindChild(m_pGO, "ui_rewardRank_txt_rose").GetComponent<UILabel>();
		m_LB_Reward	= Util.FindChild(m_pGO, "ui_rewardRank_txt_reward").GetComponent<UILabel>();
		m_SP_Reward	= Util.FindChild(m_pGO, "ui_rewardRank_img_reward").GetComponent<UISprite>();

		Initialize_text(m_pGO, "ui_rewardRank_txt_ok", 70000235);
	}

	public void Setting(int _Ranking, int _RoseCount)
	{
		m_Ranking		= _Ranking;
		m_LB_Rank.text	= _Ranking.ToString();
		m_LB_Rose.text	= _RoseCount.ToString();

		D_rose_rank_attribute._Data band = Get_Band(_Ranking);
		if (band == null)
		{
			m_LB_Reward.text = string.Empty;
			ObjLoader.SetLayer_Not_Render(m_SP_Reward.gameObject);
			return;
		}

		m_LB_Reward.text = band.mRewardValue.ToString();
		// The reward types are those of eRewardsType.
		m_SP_Reward.Set("ui_rewardRank_img_reward" + band.mRewardType);
		ObjLoader.SetLayer(m_SP_Reward.gameObject, m_pGO.layer);
	}

	static D_rose_rank_attribute._Data Get_Band(int _Ranking)
	{
		for (int i = 0; i < csvLoader.m_rose_rank_attribute.GetCount(); ++i)
		{
			D_rose_rank_attribute._Data data = csvLoader.m_rose_rank_attribute.GetByIndex(i);
			if (data.mRankLow <= _Ranking && _Ranking <= data.mRankHigh)
				return data;
		}
		return null;
	}

	void ui_rewardRank_bt_ok()
	{
		Hide();
	}

	void ui_rewardRank_bt_post()
	{
		Hide();
		UiMain.Open_Post_Image(eTypeOfPost.RoseRanking_Top100, m_Ranking, false);
	}
}
