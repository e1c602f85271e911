// Runs the game's start program as its own process on typed commands, with its save folder and
// settings, and gives back what it printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

public sealed class GameRun : IDisposable
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	/// <summary>The way into a run: the main menu's join button, the shop, its start button, and the prelude's three triggers.</summary>
	public const string StartRun = "wait 2; click UIRoot Main_joinCallback; click UIRoot JoinMenu_propCallback; wait 1; click UIRoot JoinMenu_startCallback; wait 1; "
		+ "trigger tag_meat; trigger tag_bossFocus; trigger tag_start";

	/// <summary>A crash into a fence, the revive panel, and its background button once it answers (2 s after the panel).</summary>
	public const string Die = "trigger fence_01; wait 4.5; click UIRoot ReviveMenu_backgroundCallback; wait 0.5";

	public GameRun()
	{
		Directory.CreateDirectory(DataPath);
	}

	public string SavePath { get { return Path.Combine(DataPath, "save.xml"); } }

	/// <summary>Plays the commands; the game's server and network probe point at the server stand-in's port,
	/// or at a closed port when there is none.</summary>
	public string Play(string commands, ServerRun server = null)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
		};
		start.Environment["PERSISTENT_DATA_PATH"] = DataPath;
		int port = server == null ? 9 : server.Port;
		start.Environment["WWW_HOSTS"] = string.Format("203.0.113.10=127.0.0.1:{0},www.baidu.com=127.0.0.1:{0}", port);
		using (Process game = Process.Start(start))
		{
			game.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
			game.StandardInput.Close();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			return output;
		}
	}

	/// <summary>Writes keys into save.xml as the game stores them; a first run creates the file.</summary>
	public void Save(params string[] keyValues)
	{
		if (!File.Exists(SavePath))
			Play("wait 1.5");
		XmlDocument doc = new XmlDocument();
		doc.Load(SavePath);
		for (int i = 0; i < keyValues.Length; i += 2)
		{
			XmlElement e = doc.DocumentElement[keyValues[i]] ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(keyValues[i]));
			e.SetAttribute(keyValues[i], keyValues[i + 1]);
		}
		doc.Save(SavePath);
	}

	public string Saved(string key)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(SavePath);
		XmlElement e = doc.DocumentElement[key];
		return e == null ? null : e.GetAttribute(key);
	}

	/// <summary>What the first show after the command MARK (the whole line) printed for the object at the path.</summary>
	public static string Shown(string output, string path, string mark = null)
	{
		IEnumerable<string> lines = output.Split('\n');
		if (mark != null)
			lines = lines.SkipWhile(l => l != "> " + mark);
		string line = lines.SkipWhile(l => !l.StartsWith("> show")).Skip(1).TakeWhile(l => !l.StartsWith("> "))
			.FirstOrDefault(l => l == path || l.StartsWith(path + " "));
		return line == null ? null : line.Substring(path.Length).Trim();
	}

	public static int Number(string output, string path, string mark = null)
	{
		return int.Parse(Regex.Match(Shown(output, path, mark), "number=(\\d+)").Groups[1].Value);
	}

	public static double Radius(string output, string path, string mark = null)
	{
		return double.Parse(Regex.Match(Shown(output, path, mark), "radius=([\\d.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
	}

	public static double Height(string output, string path, string mark = null)
	{
		return double.Parse(Regex.Match(Shown(output, path, mark), "at=\\([-\\d.]+,([-\\d.]+),").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
	}

	public void Dispose()
	{
		Directory.Delete(DataPath, true);
	}
}
