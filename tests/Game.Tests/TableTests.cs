/*
 * Checks csv row parsing and table lookups against small tables that each test writes through
 * TestFiles and either installs into csvLoader or builds directly. xUnit makes a fresh instance
 * for every test, so the readonly fields capture the static tables and Global values before each
 * test body runs. Dispose then puts them back, resets the other static state the tests touch, and
 * deletes the written files. Because all of this is static, it depends on the assembly-wide
 * setting that turns off parallel test runs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// csvLoadModule's row rules and the table lookups that the game rests on, on rows written here.
/// </summary>
public class TableTests : IDisposable
{
	/// <summary>
	/// Taken at construction so that Dispose can restore whichever table a test replaced in
	/// csvLoader.
	/// </summary>
	readonly D_string_item m_OldItem = csvLoader.m_string_item;
	readonly D_item_c_attribute m_OldItemC = csvLoader.m_item_c_attribute;
	readonly D_item_roulette_attribute m_OldRoulette = csvLoader.m_item_roulette_attribute;
	readonly D_view_attribute m_OldView = csvLoader.m_view_attribute;
	readonly float m_OldDefaultView = Global.Percent_DefaultView;

	public void Dispose()
	{
		csvLoader.m_string_item = m_OldItem;
		csvLoader.m_item_c_attribute = m_OldItemC;
		csvLoader.m_item_roulette_attribute = m_OldRoulette;
		csvLoader.m_view_attribute = m_OldView;
		Global.Percent_DefaultView = m_OldDefaultView;
		// These view flags are set to fixed values instead of captured ones, so every later test
		// starts from the same state no matter what this test left behind.
		Global.m_pViewAttr = null;
		Global.Is_Show_Guest = Global.Is_Show_BalloonUI = Global.Is_Show_GaugeUI = 0;
		Global.Is_UI_Erase = 1;
		GotchaMgr.Initialize();
		UnityEngine.Random.seed = 1;
		PlayerLoop.Reset();
		// Only the csv files are deleted; tables already built from them stay in memory until they
		// are replaced.
		TestFiles.DeleteAll();
	}

	/// <summary>
	/// Joins the columns with commas into a single csv row; for example, Row(501, 0, 60) gives
	/// "501,0,60".
	/// </summary>
	static string Row(params object[] cols) { return string.Join(",", cols); }

	[Fact]
	public void StringTable_SplitsOnHash_KeepsCommas_PipeIsNewline_RowTrimmed()
	{
		// Each row is split on '#' into an id and its text. Commas stay inside the text, '|'
		// becomes "\n", and trailing spaces on the row are trimmed.
		D_string_common t = new D_string_common(TestFiles.Write("test_string_rules", "1#Hello, world|bye", "2#tail  "));
		Assert.Equal("Hello, world\nbye", t.GetName(1));
		Assert.Equal("tail", t.GetName(2));
	}

	[Fact]
	public void BadRow_IsAddedAsId0WithoutText_OneMoreThrowsOnLoad()
	{
		// "x#bad" has no numeric id, so it is stored under key 0 with no text, and the rows around
		// it still load. In the second table, the bad row and the blank line both claim key 0, so
		// the constructor throws ArgumentException.
		D_string_common t = new D_string_common(TestFiles.Write("test_string_badrow", "1#one", "x#bad", "2#two"));
		Assert.Equal(new[] { 1, 0, 2 }, t.m_mapStr.Keys.ToArray());
		Assert.Null(t.GetName(0));
		Assert.Equal("two", t.GetName(2));
		// A second bad row (or blank line) lands on key 0 again.
		Assert.Throws<ArgumentException>(() => new D_string_common(TestFiles.Write("test_string_badrows", "x#bad", "", "1#one")));
	}

	[Fact]
	public void CookGrade_ThresholdsAreCumulativeUpgradeCounts()
	{
		// Gives item 501 an entry in the shared item string table before the cook row that uses
		// that ID is loaded.
		csvLoader.m_string_item = new D_string_item(TestFiles.Write("test_string_item_cook", "501#Soup#hot"), false);
		// ID, 14 buy/harvest columns, then per grade: Upgrade_Count, Bonus_Type, Bonus_Value, Pass_Value.
		D_cook_attribute cook = new D_cook_attribute(TestFiles.Write("test_cook_attribute",
			Row(501, 0, 0, 60, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 10, 0, 0, 0, 20, 0, 0, 0, 30, 0, 0, 0)), false);
		// The per-grade upgrade counts are 10, 20 and 30, and the grade thresholds are their
		// running sums: 10, 30 and 60. Tracing the inputs: exp 9 gives grade 0, 10 gives 1, 29
		// gives 1, 30 gives 2, 59 gives 2 and 60 gives 3.
		byte[] grades = new[] { 0, 9, 10, 29, 30, 59, 60 }.Select(exp => cook.GetData(501).Get_Grade_by_Exp(exp)).ToArray();
		Assert.Equal(new byte[] { 0, 0, 1, 1, 2, 2, 3 }, grades);
	}

	[Fact]
	public void RouletteDraw_FollowsWeights_ZeroWeightNeverWins_UnknownDeckDrawsNothing()
	{
		// Deck 7: slot 0 weight 3000, slot 1 weight 0, slot 2 weight 7000, the rest empty.
		object[] slots = Enumerable.Range(0, 10).SelectMany(i =>
			i == 0 ? new object[] { 1, 111, 3000 } : i == 1 ? new object[] { 1, 222, 0 } : i == 2 ? new object[] { 2, 333, 7000 } : new object[] { 0, 0, 0 }).ToArray();
		// The row is deck id 7 and four header columns, then the ten three-column slots built
		// above, then two trailing columns.
		D_item_roulette_attribute roulette = new D_item_roulette_attribute(TestFiles.Write("test_item_roulette",
			Row(new object[] { 7, 0, 100, 0, 0 }.Concat(slots).Concat(new object[] { 0, 0 }).ToArray())));

		int[] wins = new int[10];
		// _seq indexes the winning slot. Weights of 3000 and 7000 out of 10000 should give slot 0
		// about 300 of the 1000 draws, which is why its count is checked against the 250–350 band.
		for (int i = 0; i < 1000; i++) wins[roulette.Get_Pair_byRandom(7)._seq]++;

		Assert.Equal(0, wins[1]);
		Assert.Equal(1000, wins[0] + wins[2]);
		Assert.InRange(wins[0], 250, 350);
		// Deck 8 has no row, so the draw returns null instead of throwing.
		Assert.Null(roulette.Get_Pair_byRandom(8));
	}

	[Fact]
	public void ShopTabs_SortByDisplayNo_LevelUpPutsRowsOfExactlyThatLevelFirst()
	{
		// The shop rows refer to items 9001–9005 by ItemID, so these items get string and item_c
		// entries first.
		csvLoader.m_string_item = new D_string_item(TestFiles.Write("test_string_item_shop",
			"9001#A#a", "9002#B#b", "9003#C#c", "9004#D#d", "9005#E#e"), false);
		csvLoader.m_item_c_attribute = new D_item_c_attribute(TestFiles.Write("test_item_c_shop",
			"9001,0,1,r,i", "9002,0,1,r,i", "9003,0,1,r,i", "9004,0,1,r,i", "9005,0,1,r,i"));
		// ID, Type1, Type2, Type3, ItemID, IsSale, Buy_Limit_Type, Buy_Limit_Value, _A, _A, PayType, Price, IsPresent, IsIcon, DiscountRate, Display_No
		D_shop_renewal_attribute shop = new D_shop_renewal_attribute(TestFiles.Write("test_shop_renewal",
			Row(601, 4, 2, 0, 9001, 1, 1, 5, 0, 0, 1, 100, 0, 0, 0, 30),
			Row(602, 4, 2, 0, 9002, 1, 0, 0, 0, 0, 1, 100, 0, 0, 0, 10),
			Row(603, 4, 2, 0, 9003, 1, 0, 0, 0, 0, 1, 100, 0, 0, 0, 20),
			Row(604, 4, 2, 0, 9004, 0, 0, 0, 0, 0, 1, 100, 0, 0, 0, 5),		// not on sale
			Row(605, 4, 1, 0, 9005, 1, 0, 0, 0, 0, 1, 100, 0, 0, 0, 1)));	// free-candy tab
		// Type2 picks the tab list: rows with Type2 2 fill list 2, and row 605 with Type2 1 fills
		// list 1.
		Func<int[]> discountTab = () => shop.m_ShopRenewalCashList[2].Select(d => d.ID).ToArray();

		// BasicSort orders each tab by Display_No ascending, so 10, 20 and 30 give 602, 603, 601.
		// Row 604 has IsSale 0 and stays out of the tab, but GetData still finds it.
		shop.BasicSort();
		Assert.Equal(new[] { 602, 603, 601 }, discountTab());
		Assert.Equal(new[] { 605 }, shop.m_ShopRenewalCashList[1].Select(d => d.ID).ToArray());
		Assert.NotNull(shop.GetData(604));

		// Row 601 is the only one with limit type 1 and limit value 5. LevelUpSort(5) moves it to
		// the front and sets TempNewFlag. LevelUpSort(6) matches no row, so the Display_No order
		// comes back.
		shop.LevelUpSort(5);
		Assert.Equal(new[] { 601, 602, 603 }, discountTab());
		Assert.True(shop.m_ShopRenewalCashList[2][0].TempNewFlag);

		shop.LevelUpSort(6);
		Assert.Equal(new[] { 602, 603, 601 }, discountTab());
	}

	[Fact]
	public void ViewAttribute_FloorWithoutRowFallsBackToEight_BandLimitInclusive()
	{
		// Floor, then per band (short, normal, long): Value, Is_Harvest_Gage, Is_Guest, Is_UI, Is_UI_Erase;
		// then rotation, zoom speed, boundary size, default range.
		csvLoader.m_view_attribute = new D_view_attribute(TestFiles.Write("test_view_attribute",
			Row(8, 0.3, 0, 0, 0, 0, 0.5, 0, 1, 0, 0, 1, 0, 0, 0, 0, 0, 70, 111, 0.5),
			Row(16, 0.3, 0, 0, 0, 0, 0.4, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 70, 222, 0.5)));
		// A default zoom rate of 0.5 equals the normal-band Value in floor 8's row, which is the
		// boundary case the band check exercises.
		Global.Percent_DefaultView = 0.5f;
		// Refresh_ViewAttribute's results are read back from this camera's CameraControl.
		GameObject cam = new GameObject("Main Camera");
		CameraControl control = cam.AddComponent<CameraControl>();
		cam.AddComponent<RpCam>();

		// Floor 12 has no row of its own. The floor of 8 and the boundary size of 111 show that
		// floor 8's row was used rather than floor 16's.
		Global.Refresh_ViewAttribute(12);

		Assert.Equal(8, Global.m_pViewAttr.Floor);
		Assert.Equal(111f, control.m_BoundaryCircleSize);
		Assert.Equal(2, control.m_ZoomSensitive);
		// Zoom rate 0.5 equals floor 8's normal limit: the normal band's guest flag.
		Assert.Equal(eDistanceType.Normal, Global.Get_DistanceType());
		Assert.Equal(1, Global.Is_Show_Guest);
	}
}
