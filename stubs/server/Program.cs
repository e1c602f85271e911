// Stand-in for the game's web server: a small HTTP program on 127.0.0.1 for the routes the game calls.
// POST .../serviceconf/getModelConf/APP/MODULE gives the module's six reward records from modules.json;
// GET .../ranking/score/APP/LIST/UDID/NAME/SCORE/UDID8/SIGN/ICO keeps a player's best score;
// GET .../ranking/getRanks/APP/LIST/UDID/FROM/TO lists the players best first; any other GET answers
// 200 with an empty body, as the web at large does for the game's network probe.
// Usage: Server PORT. SERVER_CLOCK ("2026-12-18 10:00:00", UTC) sets its clock; the default is now.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class Program
{
	class Player
	{
		public string udid;
		public string name;
		public int score;
		public string pic_url;
	}

	static JsonObject modules;
	static readonly List<Player> players = new List<Player>();

	public static void Main(string[] args)
	{
		modules = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "modules.json"))).AsObject();
		foreach (JsonNode p in modules["players"].AsArray())
			players.Add(new Player { udid = (string)p["udid"], name = (string)p["name"], score = (int)p["score"], pic_url = (string)p["pic_url"] });
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
		listener.Start();
		Console.WriteLine("server on 127.0.0.1:" + args[0]);
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string body = "";
			int status = 200;
			try
			{
				body = Answer(context.Request.HttpMethod, context.Request.Url.AbsolutePath);
				if (body == null)
				{
					status = 404;
					body = "";
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				status = 400;
			}
			Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + status);
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	static long Timestamp()
	{
		string clock = Environment.GetEnvironmentVariable("SERVER_CLOCK");
		DateTime now = string.IsNullOrEmpty(clock) ? DateTime.UtcNow : DateTime.Parse(clock, System.Globalization.CultureInfo.InvariantCulture);
		return (long)(now - new DateTime(1970, 1, 1)).TotalSeconds;
	}

	static string Answer(string method, string path)
	{
		string[] parts = path.Split('/');
		int at = Array.IndexOf(parts, "getModelConf");
		if (method == "POST" && at > 0 && at + 2 < parts.Length && modules.ContainsKey(parts[at + 2]))
			return new JsonObject { ["timestamp"] = Timestamp(), ["data"] = modules[parts[at + 2]].DeepClone() }.ToJsonString();
		if (method != "GET")
			return null;
		at = Array.IndexOf(parts, "score");
		if (at > 0 && parts[at - 1] == "ranking")
		{
			// APP/LIST/UDID/NAME/SCORE/UDID8/SIGN/ICO
			string udid = parts[at + 3];
			Player player = players.FirstOrDefault(p => p.udid == udid);
			if (player == null)
				players.Add(player = new Player { udid = udid, score = int.MinValue });
			player.name = parts[at + 4];
			player.score = Math.Max(player.score, int.Parse(parts[at + 5]));
			player.pic_url = parts.Length > at + 8 ? parts[at + 8] : "";
			return "{\"result\":\"ok\"}";
		}
		at = Array.IndexOf(parts, "getRanks");
		if (at > 0)
		{
			// APP/LIST/UDID/FROM/TO
			int from = int.Parse(parts[at + 4]), to = int.Parse(parts[at + 5]);
			JsonArray ranks = new JsonArray();
			foreach (Player p in players.OrderByDescending(p => p.score).Skip(from).Take(to - from))
				ranks.Add(new JsonObject { ["udid"] = p.udid, ["name"] = p.name, ["score"] = p.score, ["pic_url"] = p.pic_url });
			JsonObject data = new JsonObject { ["total"] = players.Count, ["ranks"] = ranks };
			return new JsonObject { ["timestamp"] = Timestamp(), ["data"] = data }.ToJsonString();
		}
		return "";
	}
}
