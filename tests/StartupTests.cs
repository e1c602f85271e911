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
	public void SaveIsCreatedWithDefaultsThenReadBackAndReplacedWhenBroken()
	{
		using (GameRun run = new GameRun())
		{
			run.Play("wait 2");
			XmlElement root = Root(run);
			Assert.Equal("3", root["skillBook"].GetAttribute("skillBook"));
			Assert.Equal(25, root.ChildNodes.Cast<XmlElement>().Count(e => e.Name.EndsWith("Time") || e.Name.EndsWith("time")));
			foreach (string general in new[] { "caocao", "sunshangxiang", "zhaoyun", "guanyu", "zhangjiao" })
				Assert.Single(root.ChildNodes.Cast<XmlElement>(), e => e.Name.StartsWith(general) && e.Name.EndsWith("ed"));

			string saved = File.ReadAllText(run.SavePath).Replace("<skillBook skillBook=\"3\" />", "<gold gold=\"1234\" />");
			File.WriteAllText(run.SavePath, saved);
			Assert.Contains("UIRoot/mainMenu/gold/gsv_num number=1234", run.Play("wait 2; show UIRoot/mainMenu"));
			Assert.Null(Root(run)["skillBook"]);

			File.WriteAllText(run.SavePath, "<root><broken");
			run.Play("wait 2");
			Assert.Null(Root(run)["caocaobigtime"]);
			Assert.Equal("True", Root(run)["music"].GetAttribute("music"));
		}
	}
}
