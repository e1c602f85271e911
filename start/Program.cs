// The game's start: does the part of Unity's player that loads the game's scenes and runs the frames,
// reading the host's input and showing its screen as typed commands (one a line on standard input).
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Main registers the two scene builders under the level names Application.levels maps, loads
	/// the login scene, then reads one command a line until input ends or Engine.quit is set. Blank
	/// lines and lines starting with # are skipped, and each other line is echoed with "&gt; "
	/// before it runs.
	/// </summary>
	public static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Application.levels["login"] = Scenes.Login;
		Application.levels["art_Scene"] = Scenes.Art;
		Engine.Load(Scenes.Login);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			Run(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		}
		return 0;
	}

	static void Frames(int n)
	{
		// The loop stops early once a command has made the game quit.
		for (int i = 0; i < n && !Engine.quit; i++)
			Engine.Frame();
	}

	static void Run(string[] words)
	{
		// arg is the second word, or null when the command has only one.
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "wait":
				// Seconds become whole frames of Engine.Step. For example, "wait 0.5" gives 0.5 /
				// (1/60) = 30 frames. The invariant culture means the decimal mark is always a
				// point.
				Frames((int)Math.Round(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture) / Engine.Step));
				break;
			case "click":
				GameObject button = Find(arg);
				// The third word names the message, which goes to every component of the object.
				// When none of them has it, a line says so. An object that cannot be found has
				// already printed its own line.
				if (button != null && !Engine.SendMessage(button, words[2]))
					Console.WriteLine("no " + words[2] + " on " + arg);
				Frames(1);
				break;
			case "open":
			case "close":
				// The object and all its descendants are set active or inactive together.
				NGUITools.SetActive(Find(arg), words[0] == "open");
				Frames(1);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg.ToUpperInvariant());
				// The key is held down for one frame and then released for one frame, and each
				// input state is cleared after its frame.
				Input.down.Add(key);
				Frames(1);
				Input.down.Clear();
				Input.up.Add(key);
				Frames(1);
				Input.up.Clear();
				break;
			case "swipe":
				// The touch starts at the origin and moves 100 units the given way. Any word other
				// than left, right or up gives down. Each Touch call runs its own frame before the
				// extra one.
				Vector2 to = arg == "left" ? new Vector2(-100, 0) : arg == "right" ? new Vector2(100, 0)
					: arg == "up" ? new Vector2(0, 100) : new Vector2(0, -100);
				Touch(TouchPhase.Began, new Vector2(0, 0), 1);
				Touch(TouchPhase.Moved, to, 1);
				Frames(1);
				break;
			case "tap":
				// "tap 2" gives a touch with tap count 1 and then one with count 2, a frame each.
				for (int i = 1; i <= int.Parse(arg); i++)
				{
					Touch(TouchPhase.Began, new Vector2(0, 0), i);
					Frames(1);
				}
				break;
			case "trigger":
			case "untrigger":
				// Without a third word, the hero side is the first active object tagged figure.
				Contact(arg, words.Length > 2 ? Find(words[2]) : GameObject.FindGameObjectWithTag("figure"), words[0] == "trigger" ? "OnTriggerEnter" : "OnTriggerExit");
				Frames(1);
				break;
			case "show":
				// With no path, every root object is printed as a tree. With a path, only that
				// object is printed, with its position and its children.
				foreach (GameObject go in Engine.objects.ToArray())
					if (go.transform.parent == null && (arg == null || go.name == arg.Split('/')[0]))
						Show(arg == null ? go : Find(arg), arg == null ? go.name : arg, arg != null);
				break;
			case "save":
				Console.WriteLine(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.xml")));
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}

	static void Touch(TouchPhase phase, Vector2 position, int taps)
	{
		// The touch exists for exactly one frame and is gone before the next command.
		Input.touches.Add(new Touch { _phase = phase, _position = position, _tapCount = taps });
		Frames(1);
		Input.touches.Clear();
	}

	/// <summary>The object at a slash-separated path of names from a root.</summary>
	static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// The walk starts at the first root with the first name, then takes the first child
		// matching each later name. A missing step turns the rest to null.
		Transform t = Engine.objects.Where(o => o.transform.parent == null && o.name == names[0]).Select(o => o.transform).FirstOrDefault();
		foreach (string name in names.Skip(1))
			t = t == null ? null : t.children.FirstOrDefault(c => c.name == name);
		if (t == null)
			Console.WriteLine("no object " + path);
		return t == null ? null : t.gameObject;
	}

	/// <summary>The physics engine's report of a contact between the hero (or another object) and an object named or tagged so.</summary>
	static void Contact(string nameOrTag, GameObject self, string message)
	{
		// When no active object has that name, one is made and tagged with it, two levels below a
		// new root that is placed on the hero.
		GameObject other = Engine.objects.FirstOrDefault(o => o.active && o.name == nameOrTag);
		if (other == null)
		{
			GameObject grandparent = Scenes.Obj("contact", null);
			GameObject parent = Scenes.Obj("contact", grandparent.transform);
			other = Scenes.Obj(nameOrTag, parent.transform, nameOrTag);
			grandparent.transform.position = self.transform.position;
		}
		// Both sides get a collider if they lack one, and each side receives the other's collider.
		Collider otherCollider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
		Collider selfCollider = self.GetComponent<Collider>() ?? self.AddComponent<Collider>();
		Engine.SendMessage(self, message, otherCollider);
		Engine.SendMessage(other, message, selfCollider);
	}

	/// <summary>The renderer: the active objects under the root with what their widgets show, and where the named one stands.</summary>
	static void Show(GameObject go, string path, bool where = false)
	{
		if (go == null || !go.active)
			return;
		StringBuilder line = new StringBuilder(path);
		if (where)
		{
			Vector3 p = go.transform.position;
			// radius is the horizontal distance from the world origin, to compare with the track's
			// radius of 100.
			line.Append(string.Format(" at=({0:0.0},{1:0.0},{2:0.0}) radius={3:0.0}", p.x, p.y, p.z, Math.Sqrt(p.x * p.x + p.z * p.z)));
		}
		UILabel label = go.GetComponent<UILabel>();
		UISprite sprite = go.GetComponent<UISprite>();
		NumberSprite number = go.GetComponent<NumberSprite>();
		if (label != null && label.enabled)
			line.Append(" label=\"" + label.text + "\"");
		if (sprite != null && sprite.enabled)
			line.Append(" sprite=" + sprite.spriteName + (sprite.fillAmount < 1f ? " fill=" + sprite.fillAmount.ToString("0.00") : ""));
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null && audio.playing && audio.clip != null)
			line.Append(" clip=" + audio.clip.name);
		if (number != null)
			line.Append(" number=" + string.Concat(number.digits.Where(d => d.enabled && d.gameObject.active).Select(d => d.spriteName).Reverse()));
		Console.WriteLine(line);
		// A number's digit children are not listed, because its line already shows them.
		if (number != null)
			return;
		foreach (Transform child in go.transform.children.ToArray())
			Show(child.gameObject, path + "/" + child.name);
	}
}
