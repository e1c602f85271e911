/*
 * Drives the game through GameRun scripts of keys, swipes, waits, triggers and show steps, then
 * checks the printed scene state and the save file. Each test makes its own GameRun in a using
 * block and seeds the save with Save before Play. Results come from the returned output or from
 * Saved. Checks that pass a step string pick the state printed at that point of the script, so the
 * same path can be expected absent early and present later.
 */
using System;
using Xunit;

public class RunTests
{
	[Fact]
	public void PreludeHidesTheMeatAndGivesControlWithTheBoughtItemButtonsThreeSecondsAfterStart()
	{
		using (GameRun run = new GameRun())
		{
			// A saved score3 count is what the later gameMenu_skill02 check relies on once the
			// prelude hands over control.
			run.Save("score3", "1");
			// The 0.5 and 2.6 second waits add up to 3.1 seconds, just past the three seconds
			// after which the item button must be up. The second key D and the 5 second wait then
			// reach a point where the skill bars and that button are gone.
			string output = run.Play(GameRun.StartRun + "; show Prelude; key D; wait 0.5; show Player/role_up/role/figure; wait 2.6; show UIRoot/gameMenu_skill02; "
				+ "key D; wait 0.5; show UIRoot/gameMenu; wait 5; show UIRoot");
			Assert.Equal("at=(0.0,0.0,0.0) radius=0.0", GameRun.Shown(output, "Prelude", "show Prelude"));
			Assert.Null(GameRun.Shown(output, "Prelude/meat", "show Prelude"));
			// The radius is still 100 although key D was pressed at 0.5 seconds, so input during
			// the prelude does not move the figure; the same key gives 103 once play has started
			// in KeysAndSwipesChangeLaneJumpAndRoll.
			Assert.Equal(100.0, GameRun.Radius(output, "Player/role_up/role/figure", "show Player/role_up/role/figure"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/gameMenu_skill02", "show UIRoot/gameMenu_skill02"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/gameMenu", "show UIRoot/gameMenu"));
			Assert.Null(GameRun.Shown(output, "UIRoot/mainMenu", "show UIRoot/gameMenu"));
			Assert.Equal("number=3", GameRun.Shown(output, "UIRoot/gameMenu/skillBook/num", "show UIRoot/gameMenu"));
			Assert.Null(GameRun.Shown(output, "UIRoot/skillBar01", "show UIRoot"));
			Assert.Null(GameRun.Shown(output, "UIRoot/skillBar02", "show UIRoot"));
			Assert.Null(GameRun.Shown(output, "UIRoot/gameMenu_skill02", "show UIRoot"));
		}
	}

	[Fact]
	public void ScoreGrowsWithDistanceTimesTheMultiplierOnTheTutorialTrack()
	{
		using (GameRun run = new GameRun())
		{
			// The times value of 3 must show as the scoreLevel number 3 and divide every score,
			// while topScore 777 must reach the HUD label unchanged.
			run.Save("times", "3", "topScore", "777");
			string output = run.Play(GameRun.StartRun + "; wait 3.2; show UIRoot/gameMenu; wait 3; show UIRoot/gameMenu; show Map");
			Assert.Equal("number=3", GameRun.Shown(output, "UIRoot/gameMenu/scoreLevel/gsv_num"));
			int score = GameRun.Number(output, "UIRoot/gameMenu/score/gsv_num", "wait 3");
			Assert.True(score > 500, "score " + score);
			// With a multiplier of 3 the score only grows in steps of 3, so 1506 passes here while
			// 1505 would fail.
			Assert.Equal(0, score % 3);
			Assert.Equal(score.ToString(), run.Saved("score"));
			Assert.Equal("label=\"777\"", GameRun.Shown(output, "UIRoot/gameMenu/topScore", "wait 3"));
			Assert.NotNull(GameRun.Shown(output, "Map/teachLevel", "show Map"));
		}
	}

	[Fact]
	public void KeysAndSwipesChangeLaneJumpAndRoll()
	{
		using (GameRun run = new GameRun())
		{
			// D moves the radius from 100 to 103, two presses of A reach 97, and a right swipe
			// returns to 100; W must lift the figure and bring it back down within 2.1 seconds.
			// After S, the first dor_s_01 trigger leaves no revive menu at 2.5 seconds, and the
			// second brings it up by 2.6 seconds.
			string output = run.Play(GameRun.StartRun + "; wait 3.5; key D; wait 0.5; show Player/role_up/role/figure; key A; key A; wait 0.51; show Player/role_up/role/figure; "
				+ "swipe right; wait 0.52; show Player/role_up/role/figure; key W; wait 0.2; show Player/role_up/role/figure; wait 2.1; show Player/role_up/role/figure; "
				+ "key S; trigger dor_s_01; wait 2.5; show UIRoot; trigger dor_s_01; wait 2.6; show UIRoot");
			// The last argument makes xUnit compare after rounding to one decimal place, so a
			// radius of 103.04 still passes.
			Assert.Equal(103.0, GameRun.Radius(output, "Player/role_up/role/figure", "wait 0.5"), 1);
			Assert.Equal(97.0, GameRun.Radius(output, "Player/role_up/role/figure", "wait 0.51"), 1);
			Assert.Equal(100.0, GameRun.Radius(output, "Player/role_up/role/figure", "wait 0.52"), 1);
			Assert.True(GameRun.Height(output, "Player/role_up/role/figure", "wait 0.2") > 1);
			Assert.Equal(0.0, GameRun.Height(output, "Player/role_up/role/figure", "wait 2.1"));
			Assert.Null(GameRun.Shown(output, "UIRoot/reviveMenu", "wait 2.5"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/reviveMenu", "wait 2.6"));
		}
	}

	[Fact]
	public void CoinsOnTheHerosPathAreCollected()
	{
		using (GameRun run = new GameRun())
		{
			// After 4 seconds the hero has passed coins0, so any coin still listed there as a
			// coin(Clone) child would mean it was missed.
			string output = run.Play(GameRun.StartRun + "; wait 4; show UIRoot/gameMenu; show Map/teachLevel/coins0");
			Assert.True(GameRun.Number(output, "UIRoot/gameMenu/coin/gsv_num") >= 1);
			Assert.Null(GameRun.Shown(output, "Map/teachLevel/coins0/coin(Clone)", "show Map/teachLevel/coins0"));
		}
	}
}
