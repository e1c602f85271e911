/*
 * Tests the main menu's panels, settings and saved choices by running the game process through
 * GameRun. Each test gets a fresh save folder and may seed save.xml with Save. It then plays one
 * semicolon-separated script and reads back printed snapshots with Shown and stored keys with
 * Saved. Shown takes the first show after the named command line, so each assertion picks its
 * snapshot by naming the exact command just before it; null means the object was not listed there.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void SettingsFlipMusicAndSoundAndCloseBackToPause()
	{
		using (GameRun run = new GameRun())
		{
			// The first show runs before any click and so holds the starting music. The settings
			// panel is later reopened from the pause menu to check that closing it goes back
			// there.
			string output = run.Play("wait 2; show AudioBackground; click UIRoot MainMenu_SetCallback; click UIRoot SetMenu_musicCallback; click UIRoot SetMenu_soundCallback; show AudioBackground; show UIRoot/setMenu; "
				+ "click UIRoot SetMenu_forkCallback; show UIRoot; click UIRoot PauseMenu_setCallback; click UIRoot SetMenu_forkCallback; show UIRoot/pauseMenu");
			// With no mark, Shown reads the very first show in the output, taken before any button
			// was pressed.
			Assert.Contains("clip=bgMusic0", GameRun.Shown(output, "AudioBackground"));
			// The first show after the sound toggle is the second AudioBackground snapshot, taken
			// after both toggles.
			Assert.DoesNotContain("clip=", GameRun.Shown(output, "AudioBackground", "click UIRoot SetMenu_soundCallback"));
			Assert.Equal("sprite=music_no", GameRun.Shown(output, "UIRoot/setMenu/button_music", "show UIRoot/setMenu"));
			Assert.Equal("sprite=sound_no", GameRun.Shown(output, "UIRoot/setMenu/button_sound", "show UIRoot/setMenu"));
			// SkipWhile stops at the first close click, so this reads the show UIRoot right after
			// it, not the later close from the pause menu.
			Assert.Null(GameRun.Shown(output, "UIRoot/setMenu", "click UIRoot SetMenu_forkCallback"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/pauseMenu", "show UIRoot/pauseMenu"));
			// Each toggle is stored as the text False under a key of its own name and is read
			// after the process has ended.
			Assert.Equal("False", run.Saved("music"));
			Assert.Equal("False", run.Saved("sound"));
		}
	}

	[Fact]
	public void MainMenuPanelsOpenAndCloseAndQuitEndsTheProgram()
	{
		using (GameRun run = new GameRun())
		{
			string output = run.Play("wait 2; click UIRoot MainMenu_taskCallback; show UIRoot/taskMenu; click UIRoot Task_forkCallback; show UIRoot; "
				+ "click UIRoot Main_helpCallback; show UIRoot/helpGUI; click UIRoot/helpGUI DestorySelf; show; "
				+ "click UIRoot Main_QuitCallback; show UIRoot/mainMenu");
			Assert.NotNull(GameRun.Shown(output, "UIRoot/taskMenu", "show UIRoot/taskMenu"));
			Assert.Null(GameRun.Shown(output, "UIRoot/taskMenu", "click UIRoot Task_forkCallback"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/helpGUI", "show UIRoot/helpGUI"));
			// The help panel closes through DestorySelf on its own object; its absence is checked
			// in the bare show that follows.
			Assert.Null(GameRun.Shown(output, "UIRoot/helpGUI", "click UIRoot/helpGUI DestorySelf"));
			Assert.Contains("activity.exitGame()", output);
			// Application.Quit must be the very last line: the trailing show, even its echoed
			// command line, never appears, so quitting stops the program before that command is
			// read.
			Assert.EndsWith("Application.Quit\n", output);
		}
	}

	[Fact]
	public void TaskBoardShowsTheLevelsTasksCountsAndHidesFinishedRows()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("gameTime", "2", "task02", "True", "times", "3");
			string output = run.Play("wait 2; click UIRoot MainMenu_taskCallback; show UIRoot/taskMenu");
			Assert.Equal("label=\" 完成3次游戏 \"", GameRun.Shown(output, "UIRoot/taskMenu/task01"));
			// The count of 2/3 is the saved gameTime of 2 against the three games in the first
			// task's label.
			Assert.Equal("label=\"2/3\"", GameRun.Shown(output, "UIRoot/taskMenu/complete01"));
			Assert.Equal("sprite=ico_taskGreen", GameRun.Shown(output, "UIRoot/taskMenu/ico02"));
			// A finished task leaves the table: task1 stays listed while task2, saved as done, is
			// gone.
			Assert.NotNull(GameRun.Shown(output, "UIRoot/taskMenu/table/task1"));
			Assert.Null(GameRun.Shown(output, "UIRoot/taskMenu/table/task2"));
			Assert.Equal("label=\"x3\"", GameRun.Shown(output, "UIRoot/taskMenu/times"));
		}
	}

	[Fact]
	public void GeneralPageShowsTheGeneralAndPicksOnlyAnOwnedOne()
	{
		using (GameRun run = new GameRun())
		{
			// Only caocaoFly and sunSmall are 1, so the bonus rows below tell which general the
			// page is showing.
			run.Save("sunshangxiang", "True", "levelDowncaocaoBig", "0", "levelDowncaocaoSmall", "0", "levelDowncaocaoSuction", "0", "levelDowncaocaoJump", "0", "levelDowncaocaoFly", "1",
				"levelDownsunBig", "0", "levelDownsunSmall", "1", "levelDownsunSuction", "0", "levelDownsunJump", "0", "levelDownsunFly", "0");
			string output = run.Play("wait 2; click UIRoot Main_joinCallback; show UIRoot/generalMenu01; click UIRoot/generalMenu01 Role3; "
				+ "click UIRoot/generalMenu01 Role2; wait 0.1; show UIRoot; click UIRoot JoinMenu_ReturnCallback; show Player/role_up/role/figure");
			Assert.Equal("number=12", GameRun.Shown(output, "UIRoot/generalMenu01/bigTime", "show UIRoot/generalMenu01"));
			Assert.Equal("number=100", GameRun.Shown(output, "UIRoot/generalMenu01/priceTag/price", "show UIRoot/generalMenu01"));
			// In this snapshot, taken as the page opens, the fly bonus of 1 matches
			// levelDowncaocaoFly.
			Assert.Equal("number=1", GameRun.Shown(output, "UIRoot/generalMenu01/flyAddParent/flyAdd", "show UIRoot/generalMenu01"));
			// After Role2, the small bonus shows sunSmall's 1, and the fly row is hidden because
			// that value is 0 for this general.
			Assert.Equal("number=1", GameRun.Shown(output, "UIRoot/generalMenu01/smallAddParent/smallAdd", "wait 0.1"));
			Assert.Null(GameRun.Shown(output, "UIRoot/generalMenu01/flyAddParent/flyAdd", "wait 0.1"));
			Assert.Equal("sunshangxiang", run.Saved("currentRole"));
			Assert.Equal("sprite=generalName_sunshangxiang", GameRun.Shown(output, "UIRoot/generalMenu01/generalName", "wait 0.1"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/generalMenu01/ticksunshangxiang", "wait 0.1"));
			// An empty string, unlike null, means the object is listed but printed nothing after
			// its path.
			Assert.Equal("", GameRun.Shown(output, "UIRoot/generalMenu01/tickcaocao", "wait 0.1"));
			Assert.NotNull(GameRun.Shown(output, "Player/role_up/role/figure/role_sunshangxiang", "show Player/role_up/role/figure"));
			Assert.Null(GameRun.Shown(output, "Player/role_up/role/figure/role_caocao", "show Player/role_up/role/figure"));

			// A general at the top level hides the price and the bonus rows; one that can still rise shows them again.
			run.Save("caocaoSkillLevel", "20", "currentRole", "caocao");
			output = run.Play("wait 2; click UIRoot Main_joinCallback; show UIRoot/generalMenu01; click UIRoot/generalMenu01 Role2; wait 0.1; show UIRoot/generalMenu01");
			// The join click as mark gives the first show of the page: at skill level 20 there is
			// no price; after Role2 it is back.
			Assert.Null(GameRun.Shown(output, "UIRoot/generalMenu01/priceTag/price", "click UIRoot Main_joinCallback"));
			Assert.Equal("number=100", GameRun.Shown(output, "UIRoot/generalMenu01/priceTag/price", "wait 0.1"));
			Assert.Equal("number=0", GameRun.Shown(output, "UIRoot/generalMenu01/coinAddParent/coinAdd", "wait 0.1"));
		}
	}

	[Fact]
	public void GemMenuShowsTheGemCountsAndOpensTheirPopups()
	{
		using (GameRun run = new GameRun())
		{
			run.Save("yuxi", "3", "chitu", "2");
			string output = run.Play("wait 2; click UIRoot MainMenu_mapCallback; click UIRoot GemMenu_yuxiCallback; show UIRoot");
			Assert.Equal("label=\"3\"", GameRun.Shown(output, "UIRoot/gemMenu/yuxi"));
			Assert.Equal("label=\"2\"", GameRun.Shown(output, "UIRoot/gemMenu/chituma"));
			// chutuma is an object separate from chituma and shows the same saved count as a
			// number.
			Assert.Equal("number=2", GameRun.Shown(output, "UIRoot/gemMenu/chutuma"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/gemMenu_yuxi"));
			Assert.Null(GameRun.Shown(output, "UIRoot/gemMenu_qingyu"));
		}
	}
}
