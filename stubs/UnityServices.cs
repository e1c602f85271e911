// Stand-in for the rest of Unity that the scripts touch: Application, PlayerPrefs, Debug, Input, Physics,
// Animation, AudioSource, Camera, Collider, meshes, textures, WWW (real HTTP, hosts rewritten by the
// WWW_HOSTS setting) and the Android bridge, whose activity stands in for the phone and its billing,
// which answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".threekingdoms");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// Always Android in this stub, whereas Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}

		/// <summary>Loads the scene the start registered under the name over a few frames.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			Action step = null;
			step = () =>
			{
				op._progress = Math.Min(1f, op._progress + 0.25f);
				if (op._progress < 1f)
				{
					Engine.nextFrame.Add(step);
					return;
				}
				Engine.Clear();
				Engine.Load(levels[levelName]);
			};
			Engine.nextFrame.Add(step);
			return op;
		}
	}

	public class AsyncOperation
	{
		internal float _progress;

		public float progress { get { return _progress; } }
	}

	public static class PlayerPrefs
	{
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
						prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return prefs;
		}

		static void Write(Dictionary<string, string> prefs)
		{
			System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }

		public static string GetString(string key)
		{
			string v;
			return Read().TryGetValue(key, out v) ? v : "";
		}

		/// <summary>
		/// Each SetString and DeleteKey rewrites the file at once, where Unity keeps changes in
		/// memory until Save or quit.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			Write(prefs);
		}

		public static void DeleteKey(string key)
		{
			Dictionary<string, string> prefs = Read();
			prefs.Remove(key);
			Write(prefs);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

		/// <summary>
		/// Both DrawLine overloads do nothing in this stub; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum KeyCode { A, D, J, S, W }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		internal TouchPhase _phase;
		internal Vector2 _position;
		internal int _tapCount;

		public TouchPhase phase { get { return _phase; } }
		public Vector2 position { get { return _position; } }
		public int tapCount { get { return _tapCount; } }
	}

	/// <summary>The host's input: the start's key, swipe and tap commands set it for a frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static bool mouse;
		internal static bool mouseDown;
		internal static Vector3 _mousePosition;

		public static bool GetKey(KeyCode key) { return down.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		/// <summary>
		/// The button argument is ignored here, so every button reads the same flag, whereas Unity
		/// tracks each button on its own.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouse; }

		public static bool GetMouseButtonDown(int button) { return mouseDown; }

		public static Vector3 mousePosition { get { return _mousePosition; } }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Physics
	{
		// No geometry here: a ray hits nothing. Contacts come from the start's trigger command.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = -5)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = -5)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class AnimationState
	{
		float _speed = 1f;

		public float speed { get { return _speed; } set { _speed = value; } }
	}

	/// <summary>A named clip lasts 1 s of game time divided by its state's speed.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string clip = "";
		float end = -1f;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool Play() { return Play(clip); }

		public bool Play(string animation)
		{
			clip = animation;
			float speed = Math.Abs(this[animation].speed);
			end = speed > 0 ? Engine.time + 1f / speed : float.PositiveInfinity;
			return true;
		}

		/// <summary>
		/// No blending here: CrossFade just calls Play, where Unity fades over time from the
		/// current clip to the new one.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { end = -1f; }

		public bool isPlaying { get { return Engine.time < end; } }

		public bool IsPlaying(string name) { return isPlaying && clip == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		internal bool playing;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; }

		/// <summary>
		/// Play only sets a flag and makes no sound, unlike Unity, which plays the clip.
		/// </summary>
		public void Play() { playing = true; }

		public void Stop() { playing = false; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public float[] layerCullDistances { get; set; }

		/// <summary>
		/// The ray keeps the screen point as its origin and has no direction, whereas Unity casts
		/// from the camera through that point into world space.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public class Collider : Component { }

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		internal bool visible;

		public Mesh mesh { get; set; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		internal byte[] bytes;
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>Real HTTP, done when constructed; WWW_HOSTS ("host=host:port,...") rewrites a URL's host.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		byte[] bytes;
		string _error;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			try
			{
				Uri uri = Rewrite(new Uri(url));
				HttpResponseMessage response = form == null ? client.GetAsync(uri).Result
					: client.PostAsync(uri, new FormUrlEncodedContent(form.fields)).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode)
					_error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				_error = (e.InnerException ?? e).Message;
			}
		}

		static Uri Rewrite(Uri uri)
		{
			foreach (string pair in (Environment.GetEnvironmentVariable("WWW_HOSTS") ?? "").Split(','))
			{
				string[] parts = pair.Split('=');
				if (parts.Length == 2 && parts[0].Trim() == uri.Host)
					return new Uri(uri.Scheme + "://" + parts[1].Trim() + uri.PathAndQuery);
			}
			return uri;
		}

		internal bool isDone { get { return true; } }

		public string error { get { return _error; } }

		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture { get { return new Texture2D { bytes = bytes }; } }
	}

	public class AndroidJavaObject : IDisposable
	{
		/// <summary>The billing answer; only a test may set it to paid.</summary>
		internal static bool paid;

		/// <summary>
		/// fieldName is ignored, so any static field gives a new AndroidJavaObject, unlike Unity,
		/// which reads the Java field.
		/// </summary>
		public FieldType GetStatic<FieldType>(string fieldName) { return (FieldType)(object)new AndroidJavaObject(); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			// Music is the only question the game asks the phone.
			return (ReturnType)(object)(Environment.GetEnvironmentVariable("ACTIVITY_MUSIC") != "false");
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("activity." + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "exitGame")
				Application.Quit();
			if (methodName == "Pay")
			{
				string answer = paid ? "WeimiBuyOk" : "WeimiBuyFaild";
				Engine.nextFrame.Add(() =>
				{
					foreach (GameObject go in Engine.objects.ToArray())
						Engine.SendMessage(go, answer, args[0]);
				});
			}
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>
		/// className is ignored in this stub; Unity binds to the named Java class.
		/// </summary>
		public AndroidJavaClass(string className) { }
	}
}
