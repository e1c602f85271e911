/*
 * Checks what the game does on launch: the login load screen, the main menu and the sound buttons,
 * and how the XML save file is created, read back and rebuilt. Root reloads the save from disk on
 * each call, so every check sees what the last Play wrote.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

public class StartupTests
{
	static XmlElement Root(GameRun run)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(run.SavePath);
		return doc.DocumentElement;
	}

	[Fact]
	public void LoginLoadsArtSceneWithMainMenuAndMusicButtonsFromThePhone()
	{
		using (GameRun run = new GameRun())
		{
			// The load menu must be absent at 0.5 seconds and show a progress fill at 1.05; by
			// 2.05 seconds Login is gone and the main menu is up.
			string output = run.Play("wait 0.5; show Login; wait 0.55; show Login; wait 1; show; click UIRoot MainMenu_SetCallback; show UIRoot/setMenu");
			Assert.Null(GameRun.Shown(output, "Login/loadMenu", "wait 0.5"));
			Assert.Contains("fill=", GameRun.Shown(output, "Login/loadMenu/pregress", "wait 0.55"));
			Assert.NotNull(GameRun.Shown(output, "UIRoot/mainMenu", "wait 1"));
			Assert.Null(GameRun.Shown(output, "Login", "wait 1"));
			Assert.Equal("sprite=music_off", GameRun.Shown(output, "UIRoot/setMenu/button_music", "show UIRoot/setMenu"));
			Assert.Equal("sprite=sound_off", GameRun.Shown(output, "UIRoot/setMenu/button_sound", "show UIRoot/setMenu"));
			Assert.Equal("True", run.Saved("music"));
		}
	}

	[Fact]
	public void SaveIsCreatedWithDefaultsThenReadBackAndReplacedWhenBroken()
	{
		using (GameRun run = new GameRun())
		{
			run.Play("wait 2");
			XmlElement root = Root(run);
			Assert.Equal("3", root["skillBook"].GetAttribute("skillBook"));
			// A default save must hold exactly 25 elements whose names end in Time or time, and
			// one element per listed general whose name ends in ed.
			Assert.Equal(25, root.ChildNodes.Cast<XmlElement>().Count(e => e.Name.EndsWith("Time") || e.Name.EndsWith("time")));
			foreach (string general in new[] { "caocao", "sunshangxiang", "zhaoyun", "guanyu", "zhangjiao" })
				Assert.Single(root.ChildNodes.Cast<XmlElement>(), e => e.Name.StartsWith(general) && e.Name.EndsWith("ed"));

			// Swapping the skillBook element for a gold element shows that values are read back:
			// the main menu shows 1234, and the rewritten save has no skillBook.
			string saved = File.ReadAllText(run.SavePath).Replace("<skillBook skillBook=\"3\" />", "<gold gold=\"1234\" />");
			File.WriteAllText(run.SavePath, saved);
			Assert.Contains("UIRoot/mainMenu/gold/gsv_num number=1234", run.Play("wait 2; show UIRoot/mainMenu"));
			Assert.Null(Root(run)["skillBook"]);

			// Cut off in the middle of an attribute, after the declaration the game writes.
			File.WriteAllText(run.SavePath, saved.Substring(0, saved.IndexOf("=\"", saved.IndexOf("<root>")) + 3));
			Assert.Contains("UIRoot/mainMenu/gold/gsv_num number=0", run.Play("wait 2; show UIRoot/mainMenu"));
			Assert.Null(Root(run)["caocaobigtime"]);
			Assert.Equal("True", Root(run)["music"].GetAttribute("music"));
		}
	}
}
