using System.Text.RegularExpressions;
using Xunit;

public class OnlineTests
{
	[Fact]
	public void DailyLoginRewardOpensOncePerDayAndAddsTheDaysWings()
	{
		using (GameRun run = new GameRun())
		{
			using (ServerRun server = new ServerRun("2026-12-18 10:00:00"))
			{
				// The claim click falls between the two shows: the unmarked first snapshot holds
				// the open panel, and the click's mark reaches the one after it.
				string output = run.Play("wait 2; show LogicMenu; click LogicMenu LingQu; show", server);
				// The sixth-day slot takes its icon and amount from the server's reward records.
				Assert.Equal("sprite=ico_drill", GameRun.Shown(output, "LogicMenu/logicMenu/day06Reward"));
				Assert.Equal("number=50", GameRun.Shown(output, "LogicMenu/logicMenu/day06Num"));
				Assert.Null(GameRun.Shown(output, "LogicMenu/StartCollision"));
				Assert.Null(GameRun.Shown(output, "LogicMenu/logicMenu/StartCollision"));
				// A first claim from a fresh save gives 5 wings and stores the day of month and a
				// streak of 1.
				Assert.Equal("5", run.Saved("wing"));
				Assert.Null(GameRun.Shown(output, "LogicMenu/logicMenu", "click LogicMenu LingQu"));
				Assert.Equal("18", run.Saved("day"));
				Assert.Equal("1", run.Saved("fewDay"));

				// A second start on the same server day shows no panel and adds nothing.
				Assert.Null(GameRun.Shown(run.Play("wait 2; show LogicMenu", server), "LogicMenu/logicMenu"));
				Assert.Equal("5", run.Saved("wing"));
			}
			using (ServerRun server = new ServerRun("2026-12-19 10:00:00"))
			{
				string output = run.Play("wait 2; show LogicMenu; click LogicMenu LingQu", server);
				// On the next day, day one's slot is ticked and the second slot is lit, and wings
				// go from 5 to 15, so day two adds 10.
				Assert.Equal("sprite=ico_tick", GameRun.Shown(output, "LogicMenu/logicMenu/ticks0"));
				Assert.Equal("sprite=bg_prize00_bright", GameRun.Shown(output, "LogicMenu/logicMenu/dayBgs1"));
				Assert.Equal("15", run.Saved("wing"));
				Assert.Equal("2", run.Saved("fewDay"));
			}
			string offline = run.Play("wait 2; show LogicMenu");
			// With no server, the daily panel stays closed and nothing throws.
			Assert.Null(GameRun.Shown(offline, "LogicMenu/logicMenu"));
			Assert.DoesNotContain("Exception", offline);
		}
	}

	[Fact]
	public void DailyLoginStartsAgainAtDayOneAfterAGapAndAfterDaySix()
	{
		using (GameRun run = new GameRun())
		{
			using (ServerRun server = new ServerRun("2026-12-18 10:00:00"))
			{
				// The last claim was three days earlier with a streak of 4, so the gap restarts at
				// day one: it pays 5, and the second slot stays dark.
				run.Save("wing", "0", "year", "2026", "month", "12", "day", "15", "fewDay", "4");
				string output = run.Play("wait 2; show LogicMenu; click LogicMenu LingQu", server);
				Assert.Equal("5", run.Saved("wing"));
				Assert.Equal("sprite=bg_prize00_dark", GameRun.Shown(output, "LogicMenu/logicMenu/dayBgs1"));

				// Saved as claimed the day before with a streak of 5, this claim is day six and
				// pays 50 on top of 0.
				run.Save("wing", "0", "day", "17", "fewDay", "5");
				run.Play("wait 2; click LogicMenu LingQu", server);
				Assert.Equal("50", run.Saved("wing"));
			}
			using (ServerRun server = new ServerRun("2026-12-19 10:00:00"))
				run.Play("wait 2; click LogicMenu LingQu", server);
			// After day six the next claim starts over at day one: 50 + 5 = 55, with a streak of
			// 1.
			Assert.Equal("55", run.Saved("wing"));
			Assert.Equal("1", run.Saved("fewDay"));
		}
	}

	[Fact]
	public void ChallengePanelShowsTheStreakAndANewDayMovesItOnlyAfterADoneDay()
	{
		using (GameRun run = new GameRun())
		{
			const string Open = "wait 2; click UIRoot MainMenu_challengeCallback; wait 1.1; show UIRoot";
			using (ServerRun server = new ServerRun("2026-12-18 10:00:00"))
			{
				string output = run.Play(Open, server);
				// A first open starts the challenge streak at day 1, with a gold reward in the
				// sixth slot.
				Assert.Equal("1", run.Saved("challengeDay"));
				Assert.Equal("sprite=ico_gold", GameRun.Shown(output, "UIRoot/challengeMenu/RewardIco"));
				Assert.Equal("number=1500", GameRun.Shown(output, "UIRoot/challengeMenu/day06Num"));
				Assert.Equal("sprite=null", GameRun.Shown(output, "UIRoot/challengeMenu/OverFont"));
				Assert.Equal("number=5", GameRun.Shown(output, "UIRoot/challengeMenu/hour"));
				Assert.Null(GameRun.Shown(output, "UIRoot/challengNo"));
				Assert.Matches("sprite=\\w+_dark", GameRun.Shown(output, "UIRoot/challengeMenu/font01"));
			}
			// Marks the day as done with five characters found, so the next day can move the
			// streak on.
			run.Save("today", "True", "fontNum", "5");
			using (ServerRun server = new ServerRun("2026-12-19 10:00:00"))
			{
				string output = run.Play(Open, server);
				// On day 2 after a done day, the character count restarts at 1, today is cleared,
				// day one is ticked and the second slot is lit.
				Assert.Equal("2", run.Saved("challengeDay"));
				Assert.Equal("1", run.Saved("fontNum"));
				Assert.Equal("False", run.Saved("today"));
				Assert.Matches("sprite=\\w+_dark", GameRun.Shown(output, "UIRoot/challengeMenu/font01"));
				Assert.Equal("sprite=null", GameRun.Shown(output, "UIRoot/challengeMenu/OverFont"));
				Assert.Equal("sprite=ico_tick", GameRun.Shown(output, "UIRoot/challengeMenu/ticks0"));
				Assert.Equal("sprite=null", GameRun.Shown(output, "UIRoot/challengeMenu/ticks1"));
				Assert.Equal("sprite=bg_prize00_bright", GameRun.Shown(output, "UIRoot/challengeMenu/dayBgs1"));
			}
			using (ServerRun server = new ServerRun("2026-12-20 18:00:00"))
				Assert.Equal("number=21", GameRun.Shown(run.Play(Open, server), "UIRoot/challengeMenu/hour"));
			// A whole day skipped after an undone day drops the streak back to 1, as read from the
			// save after that run.
			Assert.Equal("1", run.Saved("challengeDay"));
			// With no server, the panel shows the challengNo object instead.
			Assert.NotNull(GameRun.Shown(run.Play(Open), "UIRoot/challengNo"));
		}
	}

	[Fact]
	public void AFiveCharacterSetDrawnAfterAFourCharacterOneShowsItsFifthCharacter()
	{
		using (GameRun run = new GameRun())
		using (ServerRun server = new ServerRun("2026-12-18 10:00:00"))
		{
			// The panel draws the saved four-character set, then the new day rolls a set at random: retry until it is set 3 or 4.
			for (int attempt = 0; attempt < 40; attempt++)
			{
				// Each attempt rewrites the whole state, with the last challenge day one day
				// before the server's, so opening the panel rolls a new set.
				run.Save("font", "1", "fontNum", "1", "today", "True", "challengeDay", "1", "challengeYear", "2026", "challengemonth", "12", "challengeday", "17");
				// The panel is opened, closed and opened again, and the second opening is the one
				// that draws the newly rolled set.
				string output = run.Play("wait 2; click UIRoot MainMenu_challengeCallback; wait 0.5; click UIRoot ChallengeMenu_forkCallback; "
					+ "click UIRoot MainMenu_challengeCallback; wait 0.5; show UIRoot/challengeMenu", server);
				// Any other roll goes round again, up to 40 attempts.
				if (run.Saved("font") == "3" || run.Saved("font") == "4")
				{
					Assert.Equal("sprite=ku_dark", GameRun.Shown(output, "UIRoot/challengeMenu/font05"));
					return;
				}
			}
			Assert.Fail("no five-character set in 40 new days");
		}
	}

	[Fact]
	public void DailyCharacterOnTheTrackCompletesTheWordAndPaysTheStreakDaysGold()
	{
		using (GameRun run = new GameRun())
		using (ServerRun server = new ServerRun("2026-12-18 10:00:00"))
		{
			// With four of the word's characters found and streak day 2, one more pickup completes
			// the word.
			run.Save("teach", "True", "font", "0", "fontNum", "4", "challengeDay", "2");
			// This first run only learns the character's clone name under a level1 piece; trigger
			// takes a name, so the second run replays the start and triggers it.
			string output = run.Play(GameRun.StartRun + "; trigger tag_map01; wait 0.1; show Map", server);
			Match character = Regex.Match(output, "(Map/level1\\w/prop/(font_guo\\(Clone\\)))");
			// The whole output is the failure message, so a miss shows what the map held.
			Assert.True(character.Success, output);
			output = run.Play(GameRun.StartRun + "; trigger tag_map01; wait 0.1; trigger " + character.Groups[2].Value + "; wait 0.5; show UIRoot/promptMenu", server);
			Assert.Equal("5", run.Saved("fontNum"));
			Assert.Equal("True", run.Saved("today"));
			Assert.Equal("450", run.Saved("gold"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/promptMenu/FontShow"));
		}
	}

	[Fact]
	public void LeaderboardUploadsTheScoreAndGivesAFirstPlayerItsUdid()
	{
		using (GameRun run = new GameRun())
		using (ServerRun server = new ServerRun("2026-12-18 10:00:00"))
		{
			// The player has a saved best of 2000 and no udid; opening the list stores an assigned
			// udid and shows the score in the ranks fetched from the server.
			run.Save("userScore", "2000");
			string output = run.Play("wait 2; open UIRoot/listMenu; wait 0.2; show UIRoot/listMenu", server);
			Assert.Equal("3examplestudio", run.Saved("udid"));
			// Row 0 is the top rival, row 1 is the player with 2000 and the own-row background,
			// and row 2 shows rank 3.
			Assert.Equal("label=\"玩家rival01\"", GameRun.Shown(output, "UIRoot/listMenu/levelName0"));
			Assert.Equal("number=2000", GameRun.Shown(output, "UIRoot/listMenu/levelScore1"));
			Assert.Equal("sprite=mesageBar_me", GameRun.Shown(output, "UIRoot/listMenu/levelBg1"));
			Assert.Equal("number=3", GameRun.Shown(output, "UIRoot/listMenu/levelRanking2"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/listMenu/challengeButton0"));
			// The player's own row has no challenge button.
			Assert.Null(GameRun.Shown(output, "UIRoot/listMenu/challengeButton1"));
		}
	}

	[Fact]
	public void ChallengingAPlayerNeedsAWingAndABeatenScorePaysThree()
	{
		using (GameRun run = new GameRun())
		using (ServerRun server = new ServerRun("2026-12-18 10:00:00"))
		{
			// The saved date equals the server's day, so no daily claim adds wings and the count
			// stays at 0.
			run.Save("teach", "True", "year", "2026", "month", "12", "day", "18", "wing", "0", "times", "40");
			string output = run.Play("wait 2; open UIRoot/listMenu; wait 0.2; click UIRoot/listMenu Challenge02Callback; show UIRoot", server);
			// Without a wing, the challenge opens the lack panel instead of a game.
			Assert.NotNull(GameRun.Shown(output, "UIRoot/lackMenu"));
			Assert.Null(GameRun.Shown(output, "UIRoot/gameMenu"));

			run.Save("wing", "1");
			output = run.Play("wait 2; open UIRoot/listMenu; wait 0.2; click UIRoot/listMenu Challenge03Callback; wait 1; show UIRoot/gameMenu; wait 1; "
				+ "trigger tag_meat; trigger tag_bossFocus; trigger tag_start; wait 6; trigger fence_01; wait 4.5; click UIRoot ReviveMenu_backgroundCallback; wait 1; show UIRoot", server);
			Assert.NotNull(GameRun.Shown(output, "UIRoot/gameMenu", "show UIRoot/gameMenu"));
			Assert.Equal("rival03", run.Saved("challengeUser"));
			Assert.Equal("3", run.Saved("challengeRank"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/challengeOver", "show UIRoot"));
			Assert.Null(GameRun.Shown(output, "UIRoot/challengeFail", "show UIRoot"));
			// A beaten rival pays three after the one wing spent: 1 - 1 + 3 = 3.
			Assert.Equal("3", run.Saved("wing"));

			// The rival's row counts down to the next day, one second a second.
			output = run.Play("wait 2; open UIRoot/listMenu; wait 0.2; show UIRoot/listMenu; wait 1; show UIRoot/listMenu", server);
			// Takes the first row that prints an hour count and compares its value across one
			// second.
			string row = "UIRoot/listMenu/challengeTimeHour" + Regex.Match(output, "challengeTimeHour(\\d) number=\\d").Groups[1].Value;
			int hour = GameRun.Number(output, row, "wait 0.2");
			Assert.InRange(GameRun.Number(output, row, "wait 1"), hour - 1, hour);
		}
	}
}
