using UnityEngine;

/// <summary>
/// Action bar of the manager (the guest 10000000 clicked in the own house): its info popup and,
/// when the manager can grow, the shop item that upgrades it.
/// </summary>
public class C_ui_underBtMgr : UiBase
{
	GameObject	m_Bt_Upgrade;
	int			m_UpgradeShopCode = 0;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Bt_Upgrade = Util.FindChild(m_pGO, "ui_underBtMgr_bt_upgrade");
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			ObjLoader.Show_UI(m_Bt_Upgrade, m_UpgradeShopCode != 0);
	}

	public void Open()
	{
		UiMain.Hide_FriendList();

		m_UpgradeShopCode = 0;

		D_manager_attribute._Data attr = csvLoader.m_manager_attribute.GetData(Global.m_MyManagerInfo.GetManager_ID());
		if (attr != null && attr.Is_Upgrade != 0)
		{
			D_shop_renewal_attribute._Data shop = csvLoader.m_shop_renewal_attribute.GetData_byItemCode(attr.Upgrade_Item_ID);
			if (shop != null)
				m_UpgradeShopCode = shop.ID;
		}

		if (IsShowing)
			ObjLoader.Show_UI(m_Bt_Upgrade, m_UpgradeShopCode != 0);
	}

	public void ui_underBtMgr_bt_info()
	{
		Hide();
		UiMain.Show_ManagerInfo();
	}

	public void ui_underBtMgr_bt_upgrade()
	{
		int shopCode = m_UpgradeShopCode;
		Hide();
		UiMain.ShowShopRenewal(shopCode);
	}
}
