/*
 * Starts a run with GameRun.StartRun, then drives pickups, buttons, keys and crashes with trigger,
 * click and key commands, and checks the printed scene and saved items. Most tests save teach True
 * first; the last test, which does not, sees the tutorial level. Waits of odd lengths such as 0.11
 * or 1.01 make each command line unique, so Shown can use it as a mark.
 */
using System.Text.RegularExpressions;
using Xunit;

public class RunEventsTests
{
	[Fact]
	public void SkillPickupsLastTheGeneralsSavedTimeWithTheirBar()
	{
		using (GameRun run = new GameRun())
		{
			// Skill durations come from these keys: 4 s for the big skill and 2 s for each of the
			// others.
			run.Save("teach", "True", "caocaobigtime", "4", "caocaoSmallTime", "2", "caocaoJumpTime", "2", "caocaoSuctionTime", "2", "caocaoFlyTime", "2");
			// Each pickup waits out the previous skill, and the distinct short waits give each
			// snapshot its own mark.
			string output = run.Play(GameRun.StartRun + "; wait 3.5; trigger tag_superBig; wait 3; show UIRoot; wait 1.5; show UIRoot; "
				+ "trigger tag_superSmall; wait 0.1; show UIRoot/skillBar02/skillIco; wait 2.5; trigger tag_superJump; wait 0.11; show UIRoot/skillBar02/skillIco; wait 2.5; "
				+ "trigger tag_superCoin; wait 0.12; show UIRoot/skillBar02/skillIco; wait 2.5; trigger tag_superFly; wait 0.13; show UIRoot; wait 2.6; show UIRoot");
			Assert.Equal("sprite=IcoBig", GameRun.Shown(output, "UIRoot/skillBar02/skillIco", "wait 3"));
			// 3 s into a 4 s skill the bar reads (4 - 3) / 4 = 0.25.
			Assert.Equal("sprite= fill=0.25", GameRun.Shown(output, "UIRoot/skillBar02/skillBar", "wait 3"));
			Assert.Null(GameRun.Shown(output, "UIRoot/skillBar01", "wait 3"));
			// At 4.5 s the 4 s skill has ended and its bar is gone.
			Assert.Null(GameRun.Shown(output, "UIRoot/skillBar02", "wait 1.5"));
			Assert.Equal("at=(0.0,0.0,0.0) radius=0.0 sprite=IcoSmall", GameRun.Shown(output, "UIRoot/skillBar02/skillIco", "wait 0.1"));
			Assert.Equal("at=(0.0,0.0,0.0) radius=0.0 sprite=IcoJump", GameRun.Shown(output, "UIRoot/skillBar02/skillIco", "wait 0.11"));
			// The coin pickup runs the suction skill.
			Assert.Equal("at=(0.0,0.0,0.0) radius=0.0 sprite=IcoSuction", GameRun.Shown(output, "UIRoot/skillBar02/skillIco", "wait 0.12"));
			Assert.Equal("sprite=IcoFly", GameRun.Shown(output, "UIRoot/skillBar02/skillIco", "wait 0.13"));
			// 0.13 + 2.6 = 2.73 s after the fly pickup, its 2 s skill has run out.
			Assert.Null(GameRun.Shown(output, "UIRoot/skillBar02", "wait 2.6"));
		}
	}

	[Fact]
	public void InvincibilityScrollSpendsABookAndACrashRevivesAtOnce()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("teach", "True");
			// The pause is followed by the resume countdown inside wait 3.5, and the crash comes
			// right after the second J press.
			string output = run.Play(GameRun.StartRun + "; wait 3.5; key J; wait 0.5; show UIRoot/skillBar01; click UIRoot GameMenu_pauseCallback; wait 0.2; click UIRoot PauseMenu_contiueCallback; "
				+ "wait 3.5; key J; trigger fence_01; wait 2.5; show UIRoot");
			Assert.Equal("2", run.Saved("skillBook"));
			// Half a second into the scroll, the bar still reads 0.98.
			Assert.Contains("fill=0.98", GameRun.Shown(output, "UIRoot/skillBar01/skillBar"));
			// 2.5 s after the crash there is no revive panel and the game menu is still up.
			Assert.Null(GameRun.Shown(output, "UIRoot/reviveMenu", "wait 2.5"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/gameMenu", "wait 2.5"));
		}
	}

	[Fact]
	public void LongFlyAndScoreFiveButtonsSpendTheirItem()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("teach", "True", "longFly", "1", "score5", "1");
			// Both item buttons are clicked at the same moment, 3.1 s into the run.
			string output = run.Play(GameRun.StartRun + "; wait 3.1; click UIRoot GameMenu_score5Callback; click UIRoot GameMenu_longFlyCallback; wait 0.2; show UIRoot; show Map; "
				+ "wait 1.01; show Player/role_up/role/figure");
			Assert.Equal("number=6", GameRun.Shown(output, "UIRoot/gameMenu/scoreLevel/gsv_num"));
			Assert.Null(GameRun.Shown(output, "UIRoot/gameMenu_skill01"));
			Assert.Equal("sprite=IcoFly", GameRun.Shown(output, "UIRoot/skillBar02/skillIco"));
			// Height parses the second coordinate of at=; a value above 5 means the long fly
			// lifted the figure.
			Assert.True(GameRun.Height(output, "Player/role_up/role/figure", "wait 1.01") > 5);
			Assert.NotNull(GameRun.Shown(output, "Map/flyMap_a", "show Map"));
			Assert.Equal("0", run.Saved("longFly"));
			Assert.Equal("0", run.Saved("score5"));
		}
	}

	[Fact]
	public void SoldiersFillTheBarAndTheGoldLevelEndsBackOnTheTrack()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("teach", "True");
			string hits = "";
			// One hit is sent alone to read the bar, and these 24 make 25 in all.
			for (int i = 0; i < 24; i++)
				hits += "; trigger soldier(Clone)";
			string output = run.Play(GameRun.StartRun + "; wait 3.1; trigger soldier(Clone); show UIRoot/gameMenu/soldierBar" + hits
				+ "; wait 0.1; show Map; show GameBg; show UIRoot/gameMenu/coin; wait 3; show UIRoot/gameMenu/coin; untrigger tag_coinOver; wait 0.2; show Map/goldCoinMap; show Map/starMap");
			// One hit fills 1/25 = 0.04 of the bar.
			Assert.Contains("fill=0.04", GameRun.Shown(output, "UIRoot/gameMenu/soldierBar"));
			// With the bar full, the gold coin level replaces the track pieces and the background
			// turns dark.
			Assert.NotNull(GameRun.Shown(output, "Map/goldCoinMap", "show Map"));
			Assert.NotNull(GameRun.Shown(output, "Map/bossMap_a", "show Map"));
			Assert.Null(GameRun.Shown(output, "Map/level0a", "show Map"));
			Assert.NotNull(GameRun.Shown(output, "GameBg/darkBg", "show GameBg"));
			Assert.Null(GameRun.Shown(output, "GameBg/brightBg", "show GameBg"));
			// Leaving the coinOver trigger ends the gold level and brings the star map back.
			Assert.NotNull(GameRun.Shown(output, "Map/starMap", "show Map/starMap"));
			Assert.Null(GameRun.Shown(output, "Map/goldCoinMap", "show Map/goldCoinMap"));
			// Coins picked up during the 3 s in the gold level raise the counter.
			Assert.True(GameRun.Number(output, "UIRoot/gameMenu/coin/gsv_num", "wait 3") > GameRun.Number(output, "UIRoot/gameMenu/coin/gsv_num", "show UIRoot/gameMenu/coin"));
		}
	}

	[Fact]
	public void WingPickupsAddWings()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("teach", "True", "wing", "2");
			// Two drill pickups on 2 saved wings give 4.
			run.Play(GameRun.StartRun + "; wait 3.1; trigger tag_drill; trigger tag_drill");
			Assert.Equal("4", run.Saved("wing"));
		}
	}

	[Fact]
	public void DeathOffersAReviveThatRestartsTimeUnpaidThenSettlesAndReturnsToTheMainMenu()
	{
		using (GameRun run = new GameRun())
		{
			// The 100 saved gold lets the settlement be checked as 100 plus the coins of this run.
			run.Save("teach", "True", "gold", "100");
			string output = run.Play(GameRun.StartRun + "; wait 5; trigger fence_01; wait 1; show Player/Boss/bossLevelTransform; show UIRoot; "
				+ "wait 1.1; show Player/Boss/bossLevelTransform; show UIRoot/reviveMenu; click UIRoot ReviveMenu_reviveCallback; wait 2.1; click UIRoot ReviveMenu_backgroundCallback; wait 0.5; "
				+ "show UIRoot/overMenu; click UIRoot OverMenu_continueCallback; wait 0.1; show UIRoot; show Player/role_up/role/figure");
			// 1 s after the crash the revive panel is not up yet, while the boss still moves
			// between the 1 s and 1.1 s snapshots.
			Assert.Null(GameRun.Shown(output, "UIRoot/reviveMenu", "show UIRoot"));
			Assert.Equal(100.0, GameRun.Radius(output, "Player/Boss/bossLevelTransform", "wait 1"), 0);
			Assert.NotEqual(GameRun.Shown(output, "Player/Boss/bossLevelTransform", "wait 1"), GameRun.Shown(output, "Player/Boss/bossLevelTransform", "wait 1.1"));
			Assert.Equal("at=(0.0,0.0,100.0) radius=100.0", GameRun.Shown(output, "Player/role_up/role/figure", "show Player/role_up/role/figure"));
			Assert.Equal("number=1", GameRun.Shown(output, "UIRoot/reviveMenu/bar/need_wind", "show UIRoot/reviveMenu"));
			// The revive click prints the billing call; with billing unpaid, the run later settles
			// through the background click.
			Assert.Contains("activity.Pay(007)", output);
			int coins = GameRun.Number(output, "UIRoot/overMenu/gsv_goldCoin", "show UIRoot/overMenu");
			Assert.True(GameRun.Number(output, "UIRoot/overMenu/gsv_score", "show UIRoot/overMenu") > 0);
			// The over menu's coin count is added to the 100 saved gold.
			Assert.Equal((100 + coins).ToString(), run.Saved("gold"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/mainMenu", "click UIRoot OverMenu_continueCallback"));
			Assert.Null(GameRun.Shown(output, "UIRoot/overMenu", "click UIRoot OverMenu_continueCallback"));

			output = run.Play(GameRun.StartRun + "; wait 4; trigger fence_01; wait 6.9; show UIRoot; wait 0.2; show UIRoot/overMenu; click UIRoot OverMenu_continueCallback; "
				+ GameRun.StartRun + "; wait 4; trigger fence_01; wait 2.1; click UIRoot ReviveMenu_backgroundCallback; wait 0.1; show UIRoot");
			// With no click, the revive panel is still up at 6.9 s after the crash and has given
			// way to the over menu by 7.1 s.
			Assert.NotNull(GameRun.Shown(output, "UIRoot/reviveMenu", "wait 6.9"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/overMenu", "wait 0.2"));
			// The first wait 2.1 in this output belongs to the second run: a background click that
			// early leaves the panel up and brings no over menu.
			Assert.NotNull(GameRun.Shown(output, "UIRoot/reviveMenu", "wait 2.1"));
			Assert.Null(GameRun.Shown(output, "UIRoot/overMenu", "wait 2.1"));
		}
	}

	[Fact]
	public void BumpingACarBouncesBackAndEmptiesTheSoldierBarAndItsTriggerStartsTheCar()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("teach", "True");
			// Alone, D moves the figure out to about 103, as the pause test shows; after the car
			// bump it is back near 100.
			string output = run.Play(GameRun.StartRun + "; wait 3.1; trigger soldier(Clone); key D; trigger tag_car; wait 0.5; show UIRoot/gameMenu/soldierBar; show Player/role_up/role/figure; "
				+ "show Map/level0a/car; show Map/level0b/car; trigger carTrigger; wait 0.5; show Map/level0a; show Map/level0b");
			Assert.Contains("fill=0.00", GameRun.Shown(output, "UIRoot/gameMenu/soldierBar"));
			Assert.Equal(100.0, GameRun.Radius(output, "Player/role_up/role/figure", "show Player/role_up/role/figure"), 1);
			// before is the first car line in the whole output and after the first one following
			// the car trigger; a moved car changes its at= value.
			string before = Regex.Match(output, "Map/level0./car at=\\S+").Value;
			string after = Regex.Match(output.Substring(output.IndexOf("> trigger carTrigger")), "Map/level0./car at=\\S+").Value;
			Assert.NotEqual("", before);
			Assert.NotEqual(before, after);
		}
	}

	[Fact]
	public void PauseStopsTimeAndContinueCountsDownInRealTimeBeforePlayGoesOn()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("teach", "True");
			string output = run.Play(GameRun.StartRun + "; wait 4; click UIRoot GameMenu_pauseCallback; wait 0.5; show Player/role_up/role/figure; wait 1.01; show Player/role_up/role/figure; show UIRoot/pauseMenu; "
				+ "click UIRoot PauseMenu_contiueCallback; wait 1; show UIRoot/countDown; wait 2.1; show UIRoot; key D; wait 0.5; show Player/role_up/role/figure; "
				+ "click UIRoot GameMenu_pauseCallback; wait 0.2; click UIRoot PauseMenu_mainCallback; click UIRoot PauseMenu_BackMenu_MainCAllback; wait 0.3; show UIRoot");
			// While paused, 1.01 s passes with no change in the figure's line.
			Assert.Equal(GameRun.Shown(output, "Player/role_up/role/figure", "wait 0.5"), GameRun.Shown(output, "Player/role_up/role/figure", "wait 1.01"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/pauseMenu", "show UIRoot/pauseMenu"));
			// 1 s after continue the countdown reads 2; by 3.1 s it is gone and the game menu is
			// back.
			Assert.Equal("number=2", GameRun.Shown(output, "UIRoot/countDown/num", "show UIRoot/countDown"));
			Assert.Null(GameRun.Shown(output, "UIRoot/countDown", "wait 2.1"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/gameMenu", "wait 2.1"));
			Assert.Equal(103.0, GameRun.Radius(output, "Player/role_up/role/figure", "key D"), 1);
			Assert.NotNull(GameRun.Shown(output, "UIRoot/mainMenu", "click UIRoot PauseMenu_BackMenu_MainCAllback"));
		}
	}

	[Fact]
	public void TrackPiecesSwapWithHarderLayoutsLaterAndTheTutorialGuidesUntilItsEnd()
	{
		using (GameRun run = new GameRun())
		{
			// Without teach saved, the run lays the tutorial level and teach is saved True by the
			// end; three track triggers later the pieces are level2 ones.
			string output = run.Play(GameRun.StartRun + "; show Map; trigger tag_guide_left; wait 0.1; show UIRoot/guideMenu; trigger tag_guide_over; "
				+ "trigger tag_map01; wait 0.1; show Map; trigger tag_map02; trigger tag_map01; trigger tag_map02; wait 0.1; show UIRoot; show Map");
			Assert.NotNull(GameRun.Shown(output, "Map/teachLevel", "show Map"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/guideMenu", "show UIRoot/guideMenu"));
			Assert.Equal("True", run.Saved("teach"));
			// Matches searches from the first tag_map01 to the end, so any level0 a or b piece
			// listed there passes.
			Assert.Matches("Map/level0[ab]\n", output.Substring(output.IndexOf("> trigger tag_map01")));
			// The last show Map must list a level2 piece and no level0 or tutorial piece.
			string last = output.Substring(output.LastIndexOf("> show Map"));
			Assert.Matches("Map/level2[ab]\n", last);
			Assert.DoesNotMatch("Map/level0[ab]\n", last);
			Assert.DoesNotContain("Map/teach", last);
		}
	}
}
