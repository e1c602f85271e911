/*
 * Exercises the shop, store, task, general upgrade and lucky box flows by seeding save keys,
 * playing click and trigger scripts through GameRun, and checking the printed UI and the saved
 * values. Shop is the script prefix that opens the prop menu from the main menu, and Table is the
 * path of the table inside it. Saved is read after Play returns, so it reflects the end of the
 * whole script, while a Shown check that names a step reads the UI at that point.
 */
using Xunit;

public class ShopTests
{
	/// <summary>
	/// The 2 second wait comes before the clicks; StartupTests finds the main menu up after about
	/// 2.05 seconds of waits.
	/// </summary>
	const string Shop = "wait 2; click UIRoot Main_joinCallback; click UIRoot JoinMenu_propCallback";
	const string Table = "UIRoot/propMenu/drag/table";


	[Fact]
	public void BuyingATaskWithGoldFinishesItRaisesTheLevelAndItsPrice()
	{
		using (GameRun run = new GameRun())
		{
			// The 1600 gold pays for the first task and leaves the saved 100, so the price paid
			// was 1500. That remainder is too little for task 2, whose click must show
			// lackOfGoldForbuy, and the task1 price afterwards reads 1600.
			run.Save("gold", "1600", "task02", "True", "task03", "True");
			string output = run.Play(Shop + "; wait 1; click UIRoot PropMenu_finishTask1BuyCallback; wait 0.1; show UIRoot; click UIRoot PropMenu_finishTask2BuyCallback; show UIRoot/lackOfGoldForbuy; "
				+ "wait 2.2; show UIRoot/promptMenu");
			Assert.Equal("100", run.Saved("gold"));
			Assert.Equal("2", run.Saved("taskLevel"));
			// A taskLevel of 2 goes with a times multiplier of 2, which the prompt shows as x2
			// after 2.2 seconds.
			Assert.Equal("2", run.Saved("times"));
			Assert.Equal("False", run.Saved("task01"));
			Assert.Equal("number=1600", GameRun.Shown(output, "UIRoot/propMenu/task1Price"));
			Assert.Equal("label=\" 完成3次游戏 \"", GameRun.Shown(output, "UIRoot/promptMenu/label_Prompt"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/lackOfGoldForbuy", "show UIRoot/lackOfGoldForbuy"));
			Assert.Equal("label=\"x2\"", GameRun.Shown(output, "UIRoot/promptMenu/times_prompt", "wait 2.2"));
		}
	}

	[Fact]
	public void TaskCountersMoveWithPlayAndGoldLevelsCountOnlyWhenEntered()
	{
		using (GameRun run = new GameRun())
		{
			// The gameTime value of 1 must be 2 after one run ending in Die, so a finished run
			// adds one.
			run.Save("teach", "True", "gameTime", "1");
			run.Play(GameRun.StartRun + "; wait 1; " + GameRun.Die);
			Assert.Equal("2", run.Saved("gameTime"));

			run.Save("taskLevel", "6");
			string hits = "";
			// Builds 25 more soldier hits, each appended as its own trigger step.
			for (int i = 0; i < 25; i++)
				hits += "; trigger soldier(Clone)";
			string output = run.Play(GameRun.StartRun + "; trigger tag_map01; wait 0.2; trigger soldier(Clone); save" + hits + "; wait 0.1; show Map");
			// The > save text is the echoed save step. Nothing printed after it may mention
			// goldTime, so the 25 later hits leave that counter at the 1 from entering the gold
			// level.
			Assert.DoesNotContain("goldTime", output.Substring(output.IndexOf("> save")));
			Assert.Equal("1", run.Saved("goldTime"));
			Assert.NotNull(GameRun.Shown(output, "Map/goldCoinMap"));
		}
	}

	[Fact]
	public void SettlementCountsTheShownScoreForTasksAndKeepsTheBestForTheHud()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("teach", "True", "caocaoSkillLevel", "50", "currentRole", "caocao");
			string output = run.Play(GameRun.StartRun + "; wait 5; " + GameRun.Die + "; show UIRoot/overMenu");
			int shown = GameRun.Number(output, "UIRoot/overMenu/gsv_score");
			Assert.True(shown > 0);
			Assert.Equal(shown.ToString(), run.Saved("score"));
			Assert.Equal(shown.ToString(), run.Saved("topScore"));
			Assert.Equal("number=" + shown, GameRun.Shown(output, "UIRoot/overMenu/bestScore"));
			// A fresh Play on the same save must show the settled best as the gameMenu topScore
			// label, which links the settlement to the next run's HUD.
			Assert.Equal("label=\"" + shown + "\"", GameRun.Shown(run.Play(GameRun.StartRun + "; wait 0.5; show UIRoot/gameMenu"), "UIRoot/gameMenu/topScore"));
		}
	}

	[Fact]
	public void UpgradingAGeneralPaysGoldOrEveryFifthLevelDiamonds()
	{
		using (GameRun run = new GameRun())
		{
			// The 450 gold pays the step from level 3 to 4 and leaves 50, so that step costs 400.
			// The second click, at level 4, must show lackOfDrillMenu instead of upgrading.
			run.Save("gold", "450", "caocaoSkillLevel", "3");
			string output = run.Play("wait 2; click UIRoot Main_joinCallback; click UIRoot/generalMenu01 SkillButtonCallback; show UIRoot; click UIRoot/generalMenu01 SkillButtonCallback; show UIRoot/lackOfDrillMenu");
			Assert.Equal("number=4", GameRun.Shown(output, "UIRoot/generalMenu01/level"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/upgradeOver"));
			Assert.Equal("50", run.Saved("gold"));
			Assert.Equal("4", run.Saved("caocaoSkillLevel"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/lackOfDrillMenu", "show UIRoot/lackOfDrillMenu"));

			// The 5 wing pay the step to level 5 and leave 1, so that step costs 4 wing. The
			// following click at level 5 needs gold, and with 50 left it shows lackOfGoldForbuy.
			run.Save("wing", "5");
			output = run.Play("wait 2; click UIRoot Main_joinCallback; click UIRoot/generalMenu01 SkillButtonCallback; click UIRoot/generalMenu01 SkillButtonCallback; show UIRoot");
			Assert.Equal("1", run.Saved("wing"));
			Assert.Equal("5", run.Saved("caocaoSkillLevel"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/lackOfGoldForbuy"));
		}
	}

	[Fact]
	public void UnpaidBillingGrantsNoGeneralNorPaidItems()
	{
		using (GameRun run = new GameRun())
		{
			// Each paid click must log an activity.Pay call rather than grant the item. No payment
			// result follows in the script, so skillBook stays at the default 3 and neither
			// longFly nor zhaoyun is written.
			string output = run.Play(Shop + "; wait 1; click UIRoot PropMenu_skillBuyCallback; click UIRoot PropMenu_longFlyBuyCallback; "
				+ "click UIRoot JoinMenu_generalCallback; click UIRoot/generalMenu01 Role3; wait 0.1; click UIRoot/generalMenu01 SkillButtonCallback; wait 0.1; show UIRoot");
			Assert.Contains("activity.Pay(005)", output);
			Assert.Contains("activity.Pay(006)", output);
			Assert.Contains("activity.Pay(004)", output);
			Assert.Equal("3", run.Saved("skillBook"));
			Assert.Null(run.Saved("longFly"));
			Assert.Null(run.Saved("zhaoyun"));
			Assert.Null(GameRun.Shown(output, "UIRoot/showRole"));
			Assert.Null(GameRun.Shown(output, "UIRoot/buyedOver"));
		}
	}

	[Fact]
	public void PropShopSlidesInAndSellsPropsForGoldAboveThePrice()
	{
		using (GameRun run = new GameRun())
		{
			// The 4901 gold covers score3, score5 and one shortFly and leaves the saved 1, so
			// those three cost 4900 together and the second shortFly click must show
			// lackOfGoldForbuy.
			run.Save("gold", "4901");
			string output = run.Play(Shop + "; show UIRoot/propMenu; wait 1; show UIRoot; click UIRoot PropMenu_score3BuyCallback; click UIRoot PropMenu_score5BuyCallback; "
				+ "click UIRoot PropMenu_shortFlyBuyCallback; show UIRoot/propMenu; click UIRoot PropMenu_shortFlyBuyCallback; show UIRoot/lackOfGoldForbuy; "
				+ "open " + Table + "/tD; click " + Table + " Table_D; open " + Table + "/tF; click " + Table + " Table_F; show " + Table);
			// The menu is checked right after it opens, before wait 1, and only the start of its
			// position is matched: a y value beginning with -9.
			Assert.Contains("at=(0.0,-9", GameRun.Shown(output, "UIRoot/propMenu", "show UIRoot/propMenu"));
			Assert.Null(GameRun.Shown(output, "UIRoot/generalMenu01", "show UIRoot"));
			Assert.Equal("1", run.Saved("score3"));
			Assert.Equal("1", run.Saved("score5"));
			Assert.Equal("1", run.Saved("shortFly"));
			Assert.Equal("1", run.Saved("gold"));
			Assert.Equal("label=\"1\"", GameRun.Shown(output, "UIRoot/propMenu/score5", "click UIRoot PropMenu_shortFlyBuyCallback"));
			Assert.Equal("number=1", GameRun.Shown(output, "UIRoot/propMenu/gold/gsv_num", "click UIRoot PropMenu_shortFlyBuyCallback"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/lackOfGoldForbuy", "show UIRoot/lackOfGoldForbuy"));
			// Opening tF after tD must leave only tF shown.
			Assert.NotNull(GameRun.Shown(output, Table + "/tF", "show " + Table));
			Assert.Null(GameRun.Shown(output, Table + "/tD", "show " + Table));
		}
	}

	[Fact]
	public void StoreGrantsDoubleCoinsOnceAndTheGoldAndWingPacks()
	{
		using (GameRun run = new GameRun())
		{
			// Nothing is seeded, so the 60000 gold and 600 wing asserted below come from the
			// Coin03, Coin04, Drill01 and Drill02 clicks on a fresh save. The double coin button
			// must then show its bought sprite.
			string output = run.Play("wait 2; click UIRoot MainMenu_storeCallback; open UIRoot/storeMenu; click UIRoot/storeMenu CofferMenu_Coin03Callback; click UIRoot/storeMenu CofferMenu_Coin04Callback; "
				+ "click UIRoot/storeMenu CofferMenu_Drill01Callback; click UIRoot/storeMenu CofferMenu_Drill02Callback; click UIRoot/storeMenu CofferMenu_doubleCoinCallback; show UIRoot/storeMenu");
			Assert.Equal("60000", run.Saved("gold"));
			Assert.Equal("600", run.Saved("wing"));
			Assert.Equal("True", run.Saved("doubleGold"));
			Assert.Equal("number=60000", GameRun.Shown(output, "UIRoot/storeMenu/gold/gsv_num"));
			Assert.Equal("number=600", GameRun.Shown(output, "UIRoot/storeMenu/wing/gsv_num"));
			Assert.Equal("sprite=button_buyed", GameRun.Shown(output, "UIRoot/storeMenu/doubleGoldButton"));
		}
	}

	[Fact]
	public void LuckyBoxIsBoughtWithGoldDrawnAndClosedAfterTwoSecondsAndRunBoxesAreDrawnAtGameOver()
	{
		using (GameRun run = new GameRun())
		{
			// The 501 gold pays for one box and leaves 1, the value removed from the second file
			// before the comparison.
			run.Save("gold", "501", "teach", "True");
			// The comparison removes the gold element from both texts, so the files must still
			// differ in something else written by the draw.
			string before = System.IO.File.ReadAllText(run.SavePath);
			// A return click 1 second after opening must leave the menu up, while one after a
			// further 1.5 seconds must close it.
			string output = run.Play(Shop + "; wait 1; click UIRoot PropMenu_boxBuyCallback; click UIRoot LuckyDrawMenu_openBoxCallback; wait 1; click UIRoot LuckyDrawMenu_returnCallback; show UIRoot; "
				+ "wait 1.5; click UIRoot LuckyDrawMenu_returnCallback; show UIRoot/luckyDrawMenu");
			Assert.NotNull(GameRun.Shown(output, "UIRoot/luckyDrawMenu", "show UIRoot"));
			Assert.Contains("(Clone)", output.Substring(output.IndexOf("UIRoot/luckyDrawMenu/propParant")));
			Assert.Null(GameRun.Shown(output, "UIRoot/luckyDrawMenu", "show UIRoot/luckyDrawMenu"));
			Assert.NotEqual(before.Replace("<gold gold=\"501\" />", ""), System.IO.File.ReadAllText(run.SavePath).Replace("<gold gold=\"1\" />", ""));

			// Boxes picked up in the run are drawn free, whatever the gold.
			run.Save("gold", "100");
			// With two tag_box pickups before Die, luckyDrawMenu must come up instead of
			// reviveMenu, and the 6 second wait runs before gold is read from the save.
			output = run.Play(GameRun.StartRun + "; wait 1; trigger tag_box; trigger tag_box; " + GameRun.Die + "; show UIRoot; wait 6");
			Assert.NotNull(GameRun.Shown(output, "UIRoot/luckyDrawMenu"));
			Assert.Null(GameRun.Shown(output, "UIRoot/reviveMenu"));
			Assert.Equal("100", run.Saved("gold"));
		}
	}
}
