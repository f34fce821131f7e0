// Stand-in for the Unity engine (UnityEngine): the frame loop, scenes, coroutines, time, input,
// Application, WWW, Resources and Debug. Not Unity: a plain host so the game's scripts run. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: scenes are builders that the host registers, and each Step is one frame.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Object> dead = new List<Object>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<string> sceneNames = new List<string>();
		static List<Action> sceneBuilders = new List<Action>();
		internal static bool loading;
		internal static int frameCount, phase;
		internal static AsyncOperation pendingLoad;
		public static bool quitRequested;

		public static void Reset()
		{
			objects.Clear(); dead.Clear(); routines.Clear(); sceneNames.Clear(); sceneBuilders.Clear();
			pendingLoad = null; quitRequested = false; frameCount = 0;
			Time.Reset(); Input.Reset(); Random.InitState(0);
		}

		public static void AddScene(string name, Action build) { sceneNames.Add(name); sceneBuilders.Add(build); }

		internal static int SceneIndex(string name) { return sceneNames.IndexOf(name); }

		/// <summary>
		/// The old scene's objects go; the builder's objects wake, in the order it made them, once all are made.
		/// </summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Destroy(go);
			Flush();
			loading = true;
			try { sceneBuilders[index](); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.Refresh();
		}

		public static void Step()
		{
			frameCount++;
			Time.Advance();
			Input.NextFrame();
			phase = 0;
			foreach (MonoBehaviour b in Live()) if (!b.started && Runs(b)) { b.started = true; b.Send("Start"); }
			Physics2D.Step();
			foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) b.Send("Update");
			phase = 1;
			RunRoutines();
			phase = 2;
			foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) b.Send("LateUpdate");
			phase = 3;
			RunRoutines();
			Input.keys.Clear();
			Flush();
			if (pendingLoad != null && pendingLoad.allowSceneActivation)
			{
				pendingLoad.isDone = true;
				int index = pendingLoad.index;
				pendingLoad = null;
				LoadScene(index);
			}
		}

		/// <summary>Sends a message such as OnApplicationFocus or OnApplicationQuit to every active behaviour.</summary>
		public static void Broadcast(string message, object value = null)
		{
			foreach (MonoBehaviour b in Live()) if (Runs(b)) b.Send(message, value);
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.live; }

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.live) list.AddRange(go.GetComponents<MonoBehaviour>());
			return list;
		}

		static void RunRoutines()
		{
			foreach (Coroutine r in routines.ToArray()) if (!r.done && r.Ready()) r.Resume();
			routines.RemoveAll(r => r.done);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name, bool invoke)
		{
			if (!invoke && !owner.gameObject.live)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine { owner = owner, name = name, invoke = invoke };
			r.stack.Push(routine);
			routines.Add(r);
			r.Resume();
			return r;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name, bool invokes = false)
		{
			foreach (Coroutine r in routines)
				if (r.owner == owner && (name == null || r.name == name) && (invokes || !r.invoke)) r.done = true;
		}

		internal static void Destroy(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform.children.ToArray()) Destroy(t.gameObject);
				go.destroyed = true;
				go.Refresh();
				foreach (Component c in go.components) Remove(c, false);
			}
			else if (o is Component)
			{
				Remove((Component)o, ((Component)o).gameObject.live);
			}
			o.destroyed = true;
			dead.Add(o);
		}

		static void Remove(Component c, bool live)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken && !c.destroyed)
			{
				if (live && b.enabled) b.Send("OnDisable");
				b.Send("OnDestroy");
				StopCoroutines(b, null, true);
			}
			c.destroyed = true;
		}

		static void Flush()
		{
			foreach (Object o in dead)
			{
				// Destroyed objects equal null, so they are found by reference.
				GameObject go = o as GameObject;
				if (!ReferenceEquals(go, null))
				{
					if (go.transform.parent != null) go.transform.parent.children.RemoveAll(t => ReferenceEquals(t, go.transform));
					objects.RemoveAll(g => ReferenceEquals(g, go));
				}
				else if (o is Component) ((Component)o).gameObject.components.RemoveAll(c => ReferenceEquals(c, o));
			}
			dead.Clear();
		}

		/// <summary>
		/// Copies the object and its children as Unity does: new components, public and
		/// [SerializeField] fields copied, references into the copy pointed at the copies.
		/// </summary>
		internal static Object Instantiate(Object original)
		{
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : original as GameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasLoading = loading;
			loading = true;
			GameObject copy = Clone(source, null, map);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			loading = wasLoading;
			copy.transform.position = source.transform.position;
			copy.Refresh();
			return comp != null ? (Object)map[comp] : copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null) return null;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(MapValue(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in (IList)v) list.Add(MapValue(item, map));
				return list;
			}
			return v;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal bool invoke, done;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		int frame, phase;
		float until;

		internal bool Ready()
		{
			bool later = Engine.frameCount > frame;
			if (wait is WaitForEndOfFrame) return Engine.phase == 3 && (later || phase < 3);
			if (Engine.phase != 1 || !later) return false;
			if (wait is WaitForSeconds) return Time.time >= until;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			return true;
		}

		internal void Resume()
		{
			while (stack.Count > 0 && !done)
			{
				IEnumerator e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); break; }
				if (!more) { stack.Pop(); continue; }
				if (e.Current is IEnumerator) { stack.Push((IEnumerator)e.Current); continue; }
				wait = e.Current;
				frame = Engine.frameCount;
				phase = Engine.phase;
				if (wait is WaitForSeconds) until = Time.time + ((WaitForSeconds)wait).seconds;
				return;
			}
			done = true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class AsyncOperation
	{
		internal int index;
		internal AsyncOperation(int index) { this.index = index; }
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress goes straight from 0.9 to 1. Unity's rises while loading and waits at 0.9 while
		/// allowSceneActivation is false.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	/// <summary>One frame is 1/60 s of unscaled time; nothing reads the wall clock.</summary>
	public static class Time
	{
		internal const float frame = 1f / 60f;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Advance()
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frame;
		}

		internal static void Reset() { timeScale = 1f; deltaTime = 0f; time = 0f; realtimeSinceStartup = 0f; }
	}

	public enum KeyCode { Escape }

	/// <summary>The host sets fire (the button or touch is held), mousePosition and the keys pressed this frame.</summary>
	public static class Input
	{
		public static bool fire;
		public static Vector3 mousePosition;
		public static List<KeyCode> keys = new List<KeyCode>();
		static bool held, down, up;

		internal static void NextFrame() { down = fire && !held; up = !fire && held; held = fire; }
		internal static void Reset() { fire = held = down = up = false; mousePosition = Vector3.zero; keys.Clear(); }

		/// <summary>
		/// The button name is ignored: every name reads the one fire flag, where Unity reads the
		/// named virtual button.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return down; }
		public static bool GetButton(string buttonName) { return held; }
		public static bool GetButtonUp(string buttonName) { return up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 by 720, where Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void Quit() { Debug.Log("Application.Quit"); Engine.quitRequested = true; }

		/// <summary>The phone's store and browser are not here: the address is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void LoadLevel(string name) { Engine.pendingLoad = new AsyncOperation(Engine.SceneIndex(name)); }

		public static AsyncOperation LoadLevelAsync(int index) { return Engine.pendingLoad = new AsyncOperation(index); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/{path}.txt or .bytes beside the program.</summary>
		public static T Load<T>(string path) where T : Object
		{
			// Every file found is made a TextAsset, so asking for another type throws an
			// InvalidCastException here, where Unity returns null.
			foreach (string ext in new string[] { ".txt", ".bytes" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return (T)(Object)new TextAsset { name = path, bytes = File.ReadAllBytes(file) };
			}
			return null;
		}
	}

	/// <summary>Reads file:// and http(s):// addresses; the read is done when the object is made.</summary>
	public class WWW : IDisposable
	{
		byte[] data;
		public string error;

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile) data = File.ReadAllBytes(uri.LocalPath);
				else using (HttpClient client = new HttpClient()) data = client.GetByteArrayAsync(uri).Result;
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }

		/// <summary>A PNG's size is read from its header; anything else gives no texture.</summary>
		public Texture2D texture
		{
			get
			{
				if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return null;
				return new Texture2D(BigEndian(16), BigEndian(20));
			}
		}

		int BigEndian(int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }

		public void Dispose() { data = null; }
	}
}
