/*
 * Checks the inventory window end to end, and InventoryMgr's cell list on its own. The end-to-end
 * tests seed an account's inventory on the server, with Hold backdating each item, and run one
 * scripted player. They then compare the printed screens, the log and the account's server state.
 * The last test calls InventoryMgr directly in this process with no player. The constructor and
 * Dispose start and restart the servers as in the other test classes.
 */
using System.Linq;
using StandInServer;
using Xunit;

/// <summary>The inventory: open and page it, sell, use, place, expand, store; InventoryMgr's cells.</summary>
public class InventoryTests : System.IDisposable
{
	/// <summary>
	/// Item ids that the tests seed and later find on screen by their display names.
	/// </summary>
	const int JUICER = 30000007, FLOWER_POT = 30000005, JAZZ = 32000005;
	const string Open = "click ui_mainBt0_bt_inven\nwait 1\n";
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public InventoryTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	/// <summary>
	/// Formats the string with the arguments before quoting it; Label(70000201, 5) fills the
	/// string's placeholder with 5.
	/// </summary>
	static string Label(int id, params object[] args) { return "\"" + string.Format(s_Strings.GetName(id), args).Replace("\n", "\\n") + "\""; }

	/// <summary>An item put into the account's inventory before the run, that many seconds old.</summary>
	static InvenItem Hold(Account a, byte type, int item, long age)
	{
		// AddInven stamps the item with an input time, and the item is returned so its age can be
		// changed.
		InvenItem it = a.AddInven(type, item);
		// Subtracting the age makes the item older, so larger ages sort later when newest comes
		// first; a negative age such as -60 dates it into the future.
		it.InputTime -= age;
		return it;
	}

	[Fact]
	public void Open_LoadsPagesOfTen_ThePanelPagesThroughItsCells_AndTheShopOpensIt()
	{
		Account a = GameRun.Account("InvOpen", "dev-inv-open");
		// Twelve interior items: eleven juicers aged 0 to 10 and a flower pot aged 11, the oldest,
		// with all 12 cells open.
		for (int i = 0; i < 12; i++) Hold(a, Account.INTERIOR, i < 11 ? JUICER : FLOWER_POT, i);
		a.InvenOpen[Account.INTERIOR] = 12;
		// Sixty seconds in the future, so the jazz item is the newest in the account.
		Hold(a, Account.MUSIC, JAZZ, -60);

		// Shows, in order: 0 is page 1, 1 is page 2, and 2 is after closing the window and
		// reopening it from the shop's go-to-inventory button.
		GameRun.Run run = GameRun.Play("dev-inv-open", GameRun.LogIn + Open + "show\nclick ui_inventory_page1\nwait 1\nshow\n"
			+ "click ui_inventory_bt_mainBt3\nwait 1\nclick ui_inventory_bt_end\nwait 1\n"
			+ "click ui_mainBt0_bt_shop\nwait 2\nclick ui_shop_bt_mainBt3\nwait 1\nclick ui_shop_bt_subBt3_3\nwait 1\nclick ui_shop_scroll_bt_goInven\nwait 1\nshow");
		// Twelve items in pages of ten give two pages; the log shows page 2 being loaded as well.
		Assert.Contains("ui_inventory_txt_page  \"1 /  2\"", run.Shown(0));
		// All ten cells of page 1 are juicers, because the flower pot is the oldest.
		Assert.Contains("ui_inventory_slot_txt_title9  \"Juicer\"", run.Shown(0));
		Assert.Contains("ui_inventory_img_new0  <icon_new>", run.Shown(0));
		Assert.Contains("byPageNum: 2", run.Log);
		// Opening the window clears the new mark on the server for every interior item.
		Assert.All(a.Inven(Account.INTERIOR), it => Assert.Equal(0, it.IsNew));

		Assert.Contains("ui_inventory_txt_page  \"2 /  2\"", run.Shown(1));
		Assert.Contains("ui_inventory_slot_txt_title1  \"Flower Pot\"", run.Shown(1));
		// Page 2 holds the last juicer and the flower pot; with all 12 open cells used, the add
		// cell follows in cell 2 and nothing comes after it.
		Assert.Contains("ui_inventory_slot_add2  [button]", run.Shown(1));
		Assert.DoesNotContain("ui_inventory_slot3", run.Shown(1));

		// The shop opens the inventory on the music tab, with jazz first.
		Assert.Contains("ui_inventory_bt_mainBt3  [x]", run.Shown(2));
		Assert.Contains("ui_inventory_slot_txt_title0  \"Rainy Jazz\"", run.Shown(2));
		Assert.DoesNotContain("ui_shop_new", run.Shown(2));
	}

	[Fact]
	public void Sell_AsksFirst_ThenTheItemGoesForItsPrice()
	{
		Account a = GameRun.Account("InvSell", "dev-inv-sell");
		// The one juicer is the only interior item; selling it takes the starting 1000 coins to
		// 1040.
		Hold(a, Account.INTERIOR, JUICER, 0);

		GameRun.Run run = GameRun.Play("dev-inv-sell", GameRun.LogIn + Open + "click ui_inventory_slot_empty0\nwait 1\nclick ui_inventory_slot_button_sell0\nwait 1\nshow\n"
			+ "click ui_systemPopup_bt_ok\nwait 1\nshow");
		// The confirmation text is on screen before anything is sold.
		Assert.Contains(Label(70000203), run.Shown(0));
		Assert.Contains("ui_userInfo0_txt_coin  \"1040\"", run.Shown(1));
		Assert.Contains("ui_inventory_slot_txt_empty0  \"Empty\"", run.Shown(1));
		Assert.Empty(a.Inven(Account.INTERIOR));
		Assert.Equal(1040, a.Coin);
	}

	[Fact]
	public void Use_PutsTheMusicOn_AndTheInventoryMarksItInUse()
	{
		Account a = GameRun.Account("InvUse", "dev-inv-use");
		Hold(a, Account.MUSIC, JAZZ, -10);

		GameRun.Run run = GameRun.Play("dev-inv-use", GameRun.LogIn + Open + "click ui_inventory_bt_mainBt3\nwait 1\n"
			+ "click ui_inventory_slot_empty0\nwait 1\nclick ui_inventory_slot_button_use0\nwait 1\nshow");
		// The jazz cell shows its select mark and in-use label directly under its title, and no
		// other cell is marked.
		Assert.Contains("ui_inventory_slot_txt_title0  \"Rainy Jazz\"\n        ui_inventory_slot_select0  <slot_select>\n          ui_inventory_slot_txt_select0  " + Label(70000260), run.Shown());
		Assert.DoesNotContain("ui_inventory_slot_select1", run.Shown());
		Assert.Contains("BG_EtcMgr.Load_BGM : " + JAZZ + " play=True", run.Log);
		Assert.Equal(JAZZ, a.BackMusic);
	}

	[Fact]
	public void Place_FromTheInventory_ATableOverTheLevelsCountIsRefused()
	{
		Account a = GameRun.Account("InvPlace", "dev-inv-place");
		Hold(a, Account.EXTERIOR, FLOWER_POT, 0);
		// One basic table waits in the inventory while another is already placed.
		Hold(a, Account.INTERIOR, World.TABLE_BASIC, 0);
		a.Place(Placed.MEPA, World.TABLE_BASIC, 72, 72);

		// Shows, in order: 0 is edit mode for the flower pot, 1 is after OK places it, and 2 is
		// after trying to place the table from the interior tab.
		GameRun.Run run = GameRun.Play("dev-inv-place", GameRun.LogIn + Open + "click ui_inventory_bt_mainBt1\nwait 1\n"
			+ "click ui_inventory_slot_empty0\nwait 1\nclick ui_inventory_slot_button_use0\nwait 1\nshow\nclick ui_edit_bt_ok\nwait 2\nshow\n"
			+ Open + "click ui_inventory_bt_mainBt0\nwait 1\nclick ui_inventory_slot_empty0\nwait 1\nclick ui_inventory_slot_button_use0\nwait 1\nshow");
		Assert.Contains("ui_edit_bt_ok  [button]", run.Shown(0));
		Assert.DoesNotContain("ui_inventory", run.Shown(0));
		// The screen lists placed objects by item id on lines of their own, and the flower pot's
		// id is now among them.
		Assert.Contains("\n  30000005\n", run.Shown(1));
		Assert.Empty(a.Inven(Account.EXTERIOR));
		Assert.Single(a.Objects, o => o.Item == FLOWER_POT && o.DbType == Placed.NORMAL);

		// The table is refused with text 73000062 and stays in the inventory.
		Assert.Contains(Label(73000062), run.Shown(2));
		Assert.Single(a.Inven(Account.INTERIOR));
	}

	[Fact]
	public void Expand_OneSlotForFiveCandy_TooLittleCandyOffersTheShop()
	{
		Account a = GameRun.Account("InvExpand", "dev-inv-expand");
		// Pressing the add cell after five open cells asks first, with the string formatted with
		// 5; OK opens a sixth cell and moves the add cell to 6.
		GameRun.Run run = GameRun.Play("dev-inv-expand", GameRun.LogIn + Open + "click ui_inventory_slot_add5\nwait 1\nshow\nclick ui_systemPopup_bt_ok\nwait 1\nshow");
		Assert.Contains(Label(70000201, 5), run.Shown(0));
		Assert.Contains("ui_inventory_slot_txt_empty5", run.Shown(1));
		Assert.Contains("ui_inventory_slot_add6  [button]", run.Shown(1));
		// The candy falls by five, from 30 to 25, both on screen and on the server.
		Assert.Contains("ui_inventory_txt_userCash  \"25\"", run.Shown(1));
		Assert.Equal(6, a.InvenOpen[Account.INTERIOR]);
		Assert.Equal(25, a.Candy);

		// With 3 candy, the next cell is offered with the string formatted with 2, the shortfall
		// from five, and the cell count stays 6.
		a.Candy = 3;
		run = GameRun.Play("dev-inv-expand", GameRun.LogIn + Open + "click ui_inventory_slot_add6\nwait 1\nshow");
		Assert.Contains(Label(70000005, 2), run.Shown());
		Assert.Equal(6, a.InvenOpen[Account.INTERIOR]);
	}

	[Fact]
	public void Store_APlacedBuildingGoesIntoTheInventory_AFullOneRefusesAndTheButtonComesBack()
	{
		Account a = GameRun.Account("InvStore", "dev-inv-store");
		// Clicks the placed object 30000004, the pumpkin, and stores it with the under-bar
		// inventory button.
		GameRun.Run run = GameRun.Play("dev-inv-store", GameRun.LogIn + "click 30000004\nwait 1\nclick ui_underBt_bt_inven\nwait 2\nshow\n"
			+ Open + "click ui_inventory_bt_mainBt1\nwait 1\nshow");
		// The object's id no longer appears among the placed objects.
		Assert.DoesNotContain("  30000004", run.Shown(0));
		Assert.Contains("ui_inventory_slot_txt_title0  \"Pumpkin Lantern\"", run.Shown(1));
		Assert.DoesNotContain(a.Objects, o => o.Item == World.DECO_PUMPKIN);

		// The pumpkin is placed again while its stored copy stays in the inventory. With four
		// flower pots added, the exterior inventory holds five items.
		a.Place(Placed.NORMAL, World.DECO_PUMPKIN, 65, 72);
		for (int i = 1; i < 5; i++) Hold(a, Account.EXTERIOR, FLOWER_POT, 0);
		// Storing into the full inventory is refused; after the popup closes, clicking the object
		// shows the inventory button again.
		run = GameRun.Play("dev-inv-store", GameRun.LogIn + "click 30000004\nwait 1\nclick ui_underBt_bt_inven\nwait 2\nclick ui_systemPopup_bt_close\nwait 1\nclick 30000004\nwait 1\nshow");
		Assert.Contains("ui_underBt_bt_inven  [button]", run.Shown());
		Assert.Contains("  30000004", run.Shown());
		// Nothing was added, so the count is still five.
		Assert.Equal(5, a.Inven(Account.EXTERIOR).Count);
	}

	[Fact]
	public void InventoryMgr_ListsItemsNewestFirst_ThenEmptyCells_ThenOneAddCellUntilTheCapacity()
	{
		// InventoryMgr holds static state, so it is cleared first and earlier use cannot leak in.
		InventoryMgr.Clear();
		InventoryInfo globes = InventoryMgr.Get((int)eInvenType.eTYPE_GLOBE_INVEN);
		globes.AddData(1, 32000000, 100, 1, 0, 3);
		globes.AddData(2, 32000003, 200, 0, 1, 3);
		// Before any capacity is set, MaxCount is just the two items and there is no cell past
		// them.
		Assert.Equal(2, InventoryMgr.MaxCount(2));
		Assert.Null(InventoryMgr.GetData(2, 2));

		// With capacity 4, sorting yields two items, two empty cells (key -1) and one add cell
		// (key -2), five cells in all.
		globes.SetBasicData(2, 4, true);
		InventoryMgr.Sort(eInvenType.eTYPE_GLOBE_INVEN);
		Assert.Equal(new[] { 32000003, 32000000, 0, 0, 0 }, new[] { 0, 1, 2, 3, 4 }.Select(i => InventoryMgr.GetData(2, i).m_iItemID));
		Assert.Equal(new[] { 2, 1, -1, -1, -2 }, new[] { 0, 1, 2, 3, 4 }.Select(i => InventoryMgr.GetData(2, i).m_iInvenKey));
		Assert.Equal(5, InventoryMgr.MaxCount(2));
		// GetDataCount counts only real items, not the empty or add cells.
		Assert.Equal(2, InventoryMgr.GetDataCount(2));

		Assert.True(InventoryMgr.IsNewItem(2));
		// After cell 0 is cleared, no item is new.
		InventoryMgr.ClearNew(2, 0);
		Assert.False(InventoryMgr.IsNewItem(2));

		InventoryMgr.UseData(2, 2, 32000003);
		// Using item 32000003 leaves the equip flag set only on the first entry of m_Data.
		Assert.Equal(new byte[] { 1, 0 }, globes.m_Data.Select(d => d.m_byEquipFlag));

		globes.SetBasicData(2, 20, true);
		Assert.Equal(20, InventoryMgr.MaxCount(2));
		// At capacity 20 the list stops at 20 cells, and the last one is empty rather than an add
		// cell.
		Assert.Equal(-1, InventoryMgr.GetData(2, 19).m_iInvenKey);

		// Deleting one of the two items leaves one.
		InventoryMgr.DelData(2, 1, 32000000);
		Assert.Equal(1, InventoryMgr.GetDataCount(2));
	}
}
