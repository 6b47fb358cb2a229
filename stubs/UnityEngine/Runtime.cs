// A stand-in for the Unity engine: input, GUI, physics, assets, saved preferences and the web, plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public static class Time
	{
		// Each frame is a twentieth of a second.
		public static float deltaTime { get { return 0.05f; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void Quit() { Engine.quit = true; }
		// There is no browser here: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// The mouse, or a finger: pixels from the bottom-left, and button 0. The host sets it before a frame.
	public static class Input
	{
		static bool held, heldBefore;
		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !heldBefore; }
		public static void SetMouse(Vector3 position, bool down) { mousePosition = position; held = down; }
		internal static void EndFrame() { heldBefore = held; }
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }

		// The host registers a prefab: it leaves the scene and is only copied from.
		public static void Add(string path, GameObject prefab)
		{
			foreach (Transform t in prefab.Tree()) Engine.objects.Remove(t.gameObject);
			assets[path] = prefab;
		}

		static IEnumerable<Transform> Tree(this GameObject g)
		{
			return new[] { g.transform }.Concat(g.transform.children.SelectMany(c => c.gameObject.Tree()));
		}
	}

	// Kept as key=value lines in the file that UNITY_PLAYERPREFS names, else playerprefs.txt here.
	public static class PlayerPrefs
	{
		static string file { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(file)) return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return Read().TryGetValue(key, out v) ? int.Parse(v) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Fetches its address over HTTP when created; a failed fetch leaves it empty.
	public class WWW
	{
		byte[] bytes = new byte[0];

		public WWW(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient()) bytes = client.GetByteArrayAsync(url).Result;
			}
			catch (Exception e) { Debug.Log("WWW " + url + ": " + e.GetBaseException().Message); }
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		// Takes the PNG's size from its header.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes.Length < 24 || Encoding.ASCII.GetString(bytes, 1, 3) != "PNG") return;
			tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
	}

	public class Material : Object { public Texture mainTexture; }
	public class Shader : Object { }
	public class GUIStyle { }
	public class GUISkin : Object { }
	public class GUIText : Component { public string text = ""; }
	public class AnimationClip : Object { }

	public class Animation : Component
	{
		string playing;
		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	// A UI camera: a pixel's ray goes straight into the screen.
	public class Camera : Component
	{
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1)); }
	}

	// A box of the given size at its transform's position.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
		internal Vector3 min { get { return transform.position - size / 2; } }
		internal Vector3 max { get { return transform.position + size / 2; } }
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		// The nearest collider that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.All<Collider>())
			{
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], lo = c.min[i], hi = c.max[i];
					if (Math.Abs(d) < 1e-6f) { if (o < lo || o > hi) near = float.MaxValue; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		// A collider that starts to overlap a trigger: both objects get OnTriggerEnter with the other.
		internal static void Triggers()
		{
			List<Collider> all = Engine.All<Collider>();
			foreach (Collider t in all.Where(c => c.isTrigger))
				foreach (Collider c in all.Where(c => c != t))
				{
					Tuple<Collider, Collider> pair = Tuple.Create(t, c);
					bool overlap = Enumerable.Range(0, 3).All(i => t.min[i] <= c.max[i] && c.min[i] <= t.max[i]);
					if (!overlap) touching.Remove(pair);
					else if (touching.Add(pair))
					{
						t.gameObject.SendMessage("OnTriggerEnter", c);
						c.gameObject.SendMessage("OnTriggerEnter", t);
					}
				}
		}
	}

	// Immediate-mode GUI in GUI space (origin top-left) seen through matrix; what is drawn in a frame is kept in drawn.
	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();

		// Records the control in screen pixels from the bottom-left, as the mouse is given; true when the mouse is in it.
		static bool Draw(string kind, Rect r, object content)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height));
			float left = Math.Min(a.x, b.x), right = Math.Max(a.x, b.x), bottom = Screen.height - Math.Max(a.y, b.y), top = Screen.height - Math.Min(a.y, b.y);
			drawn.Add(kind + " x " + left + ".." + right + " y " + bottom + ".." + top + ": " + content);
			Vector3 m = Input.mousePosition;
			return m.x >= left && m.x <= right && m.y >= bottom && m.y <= top;
		}

		public static void Box(Rect position, Texture image, GUIStyle style) { Draw("Box", position, image); }
		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static bool Button(Rect position, string text) { return Draw("Button", position, text) && Input.GetMouseButtonDown(0); }
		public static bool RepeatButton(Rect position, Texture image) { return Draw("RepeatButton", position, image) && Input.GetMouseButton(0); }
	}

	public static class GUILayout
	{
		public static void BeginVertical() { }
		public static void EndVertical() { }
	}
}
