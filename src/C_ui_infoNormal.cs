/*
 * Shows a popup with a title, a description and an item's shop icon. Callers fill the text with
 * SetText_Title and SetText_Middle after Refresh has cleared it. Refresh_Icon_By_BuildingCode
 * builds the icon under the image holder and replaces any earlier one.
 */
using UnityEngine;

/// <summary>
/// Info popup of a building: its shop icon, title and description.
/// </summary>
public class C_ui_infoNormal : UiBase
{
	UILabel		m_Txt_Title;
	UILabel		m_Txt_Middle;
	GameObject	m_Img_Obj;
	/// <summary>
	/// Kept only so that the next call to Refresh_Icon_By_BuildingCode can destroy this icon before
	/// making another.
	/// </summary>
	GameObject	m_Icon = null;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Title		= Util.FindChild(m_pGO, "ui_infoNormal_txt_title").GetComponent<UILabel>();
		m_Txt_Middle	= Util.FindChild(m_pGO, "ui_infoNormal_txt_data").GetComponent<UILabel>();
		m_Img_Obj		= Util.FindChild(m_pGO, "ui_infoNormal_img_obj");

		Initialize_text(m_pGO, "ui_infoNormal_txt_close", 70000235);
	}

	public override void Refresh()
	{
		m_Txt_Title.text = string.Empty;
		m_Txt_Middle.text = string.Empty;
	}

	/// <summary>
	/// The icon is the item's shop icon (item_i UI_Route prefab with the UI_Icon_Name sprite).
	/// </summary>
	public void Refresh_Icon_By_BuildingCode(int _ItemCode)
	{
		// The old icon is removed first, so an unknown item code or a failed load leaves the
		// holder empty.
		ObjLoader.Destroy(m_Icon);
		m_Icon = null;

		D_item_i_attribute._Data data = csvLoader.m_item_i_attribute.GetData(_ItemCode);
		if (data == null)
			return;

		m_Icon = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", data.UI_Route, m_Img_Obj.transform);
		if (m_Icon == null)
			return;

		UISprite spr = m_Icon.GetComponent<UISprite>();
		if (spr != null)
		{
			spr.Set(data.UI_Icon_Name);
			spr.MakePixelPerfect();
		}

		ObjLoader.SetLayer(m_Icon, m_pGO.layer);
	}

	public void SetText_Title(string _Text)
	{
		m_Txt_Title.text = _Text;
	}

	public void SetText_Middle(string _Text)
	{
		m_Txt_Middle.text = _Text;
	}

	public void ui_infoNormal_bt_close()
	{
		Hide();
	}
}
