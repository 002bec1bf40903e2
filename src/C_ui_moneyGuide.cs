/*
 * Explains one currency with a picture, a text and an amount, and for some currencies offers a way
 * to the shop. Open stores the guide type, picks the sprite and text, and shows the panel.
 * Just_Show reads the stored type to decide whether the shop button is drawn. The shop button
 * closes the guide through UiMain and then opens the shop page of the stored type.
 */
using UnityEngine;

/// <summary>
/// Guide to one currency: its picture, how much is lacking, and for coins, candy and powder a
/// button to the shop item that sells it (UiMain.MoveToShop_*).
/// </summary>
public class C_ui_moneyGuide : UiBase
{
	UISprite	m_Img_Guide;
	UILabel		m_Txt_Data;
	UILabel		m_Txt_Count;
	GameObject	m_Bt_Shop;

	/// <summary>
	/// Open sets this before it calls Just_Show, so the button visibility follows the guide that
	/// was just opened.
	/// </summary>
	CDefine.MoneyGuideTypeEnum m_GuideType = CDefine.MoneyGuideTypeEnum.None_GuideType;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Img_Guide	= Util.FindChild(m_pGO, "ui_moneyGuide_img_guide").GetComponent<UISprite>();
		m_Txt_Data	= Util.FindChild(m_pGO, "ui_moneyGuide_txt_data").GetComponent<UILabel>();
		m_Txt_Count	= Util.FindChild(m_pGO, "ui_moneyGuide_txt_count").GetComponent<UILabel>();
		m_Bt_Shop	= Util.FindChild(m_pGO, "ui_moneyGuide_bt_shop");

		Initialize_text(m_pGO, "ui_moneyGuide_txt_shop",	70000607);
		Initialize_text(m_pGO, "ui_moneyGuide_txt_close",	70000235);
	}

	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
		{
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
			// Heart and None guides have no shop page, so their shop button goes to the non-render
			// layer.
			if (!Has_Shop())
				ObjLoader.SetLayer_Not_Render(m_Bt_Shop);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_pGO);
		}
	}

	bool Has_Shop()
	{
		switch (m_GuideType)
		{
			case CDefine.MoneyGuideTypeEnum.Gold_GuideType:
			case CDefine.MoneyGuideTypeEnum.Candy_GuideType:
			case CDefine.MoneyGuideTypeEnum.MagicPowder_GuideType:
				return true;
		}
		return false;
	}

	/// <summary>
	/// _TypeA is the amount lacking (0 when the guide only explains), _TypeB the amount wanted.
	/// </summary>
	public void Open(CDefine.MoneyGuideTypeEnum _GuideType, int _TypeA, int _TypeB)
	{
		m_GuideType = _GuideType;

		// The sprite name is the prefix plus the enum's integer value. MakePixelPerfect then sizes
		// the sprite to its image.
		m_Img_Guide.spriteName = "ui_moneyGuide_img_guide" + (int)_GuideType;
		m_Img_Guide.MakePixelPerfect();

		// Types with no case keep 0 here and get an empty text.
		int textID = 0;
		switch (_GuideType)
		{
			case CDefine.MoneyGuideTypeEnum.Gold_GuideType:			textID = eTEXT.eText_70000180;	break;
			// Candy and Heart choose between the lacking-amount text and the explaining text by
			// whether _TypeA is nonzero.
			case CDefine.MoneyGuideTypeEnum.Candy_GuideType:		textID = (_TypeA != 0) ? eTEXT.eText_70000005 : eTEXT.eText_70000098;	break;
			case CDefine.MoneyGuideTypeEnum.Heart_GuideType:		textID = (_TypeA != 0) ? eTEXT.eText_70000486 : 70000547;	break;
			case CDefine.MoneyGuideTypeEnum.MagicPowder_GuideType:	textID = eTEXT.eText_70000140;	break;
		}

		m_Txt_Data.text = (textID != 0) ? string.Format(csvLoader.m_string_common.GetName(textID), _TypeA) : string.Empty;
		// For example, 30 lacking out of 100 wanted shows "30/100". A _TypeB of 0 leaves the count
		// empty.
		m_Txt_Count.text = (_TypeB != 0) ? (_TypeA + "/" + _TypeB) : string.Empty;

		Just_Show(true);
	}

	public void ui_moneyGuide_bt_shop()
	{
		// The type is read before the guide is hidden, so the move uses the type this guide was
		// opened with.
		CDefine.MoneyGuideTypeEnum type = m_GuideType;
		UiMain.HideMoneyGuide();

		// The Heart type only closes the guide.
		switch (type)
		{
			case CDefine.MoneyGuideTypeEnum.Gold_GuideType:			UiMain.MoveToShop_Coin(true);	break;
			case CDefine.MoneyGuideTypeEnum.Candy_GuideType:		UiMain.MoveToShop_Candy(true);	break;
			case CDefine.MoneyGuideTypeEnum.MagicPowder_GuideType:	UiMain.MoveToShop_Mepa(true);	break;
		}
	}

	public void ui_moneyGuide_bt_close()
	{
		Hide();
	}
}
