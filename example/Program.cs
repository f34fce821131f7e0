// The example: does Unity's part and no more. It registers the logo, game and helper scenes, runs frames at
// 60 a second and reads commands from standard input or from the file named on its command line;
// with --helpers it runs the helper scene instead.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static int Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "--helpers") Helpers();
		else Run(args.Length > 0 ? File.OpenText(args[0]) : Console.In);
		return 0;
	}

	/// <summary>Runs the helper scene for a quarter second, drops the item on the surface, clicks the button and prints what each helper did.</summary>
	public static void Helpers()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene(2); // Helpers, the third scene that Register adds
		Frames(0.25f);
		UITexture picture = Find("Picture").GetComponent<UITexture>();
		Console.WriteLine("DownloadTexture: picture " + picture.width + "x" + picture.height);
		Camera viewport = Find("Viewport").GetComponent<Camera>();
		Console.WriteLine(string.Format("UIViewport: rect ({0:F2}, {1:F2}, {2:F2}, {3:F2}), size {4:F2}", viewport.rect.x, viewport.rect.y, viewport.rect.width, viewport.rect.height, viewport.orthographicSize));
		Console.WriteLine("UiColorChange: after 0.25 s " + Find("Rainbow").GetComponent<UISprite>().color);
		GameObject item = Find("Item"), surface = Find("Surface");
		// NGUI puts the drop's hit point on the surface here before it tells the item.
		UICamera.lastWorldPosition = surface.transform.position + new Vector3(1f, 0.5f, 0f);
		item.SendMessage("OnDragDropRelease", surface);
		Transform placed = surface.transform.GetChild(0);
		Console.WriteLine("ExampleDragDropItem: " + placed.name + " at " + placed.position + ", scale " + placed.localScale + ", item " + (item ? "still there" : "gone"));
		Click("LoadLogo", null);
		Engine.Step();
		Console.WriteLine("LoadLevelOnClick: the scene now holds " + string.Join(", ", Array.ConvertAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => PathOf(t))));
	}

	/// <summary>Starts at the logo scene and runs commands until quit, the end of input or Application.Quit.</summary>
	public static void Run(TextReader input)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene(0);
		string line;
		while (!Engine.quitRequested && (line = input.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			try
			{
				if (!Command(words)) break;
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
			{
				Console.WriteLine("? " + line + ": " + e.Message);
			}
		}
		Engine.Broadcast("OnApplicationQuit");
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Frames(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60f) && !Engine.quitRequested; i++) Engine.Step();
	}

	static bool Command(string[] w)
	{
		switch (w[0])
		{
			case "wait": Frames(Number(w[1])); break;
			case "tap": Input.fire = true; Engine.Step(); Input.fire = false; Engine.Step(); break;
			case "hold": Input.fire = true; Frames(Number(w[1])); Input.fire = false; Engine.Step(); break;
			case "swipe":
				float from = Number(w[1]), to = Number(w[2]);
				Input.mousePosition = new Vector3(from, 360f, 0f);
				Input.fire = true;
				for (int i = 0; i <= 10; i++)
				{
					Input.mousePosition = new Vector3(from + (to - from) * i / 10f, 360f, 0f);
					Engine.Step();
				}
				Input.fire = false;
				Engine.Step();
				break;
			case "esc": Input.keys.Add(KeyCode.Escape); Engine.Step(); break;
			case "focus": Engine.Broadcast("OnApplicationFocus", w[1] == "on"); Engine.Step(); break;
			case "click": Click(w[1], w.Length > 2 ? w[2] : null); Engine.Step(); break;
			case "show": Show(); break;
			case "quit": return false;
			default: Editor(w); break;
		}
		return true;
	}

	/// <summary>The active object whose path is the given one or ends with it.</summary>
	static GameObject Find(string path)
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			string full = PathOf(t);
			if (full == path || full.EndsWith("/" + path)) return t.gameObject;
		}
		throw new ArgumentException("no active object " + path);
	}

	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	/// <summary>As an NGUI button: METHOD is a public one of a component on the object or an ancestor; else OnClick is sent.</summary>
	static void Click(string path, string method)
	{
		GameObject go = Find(path);
		if (method == null)
		{
			go.SendMessage("OnClick");
			return;
		}
		for (Transform t = go.transform; t != null; t = t.parent)
			foreach (Component c in t.GetComponents<Component>())
			{
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try { m.Invoke(c, null); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				return;
			}
		throw new ArgumentException("no public " + method + " on " + path + " or its parents");
	}

	/// <summary>What the screen shows.</summary>
	static void Show()
	{
		Console.WriteLine("mode: " + (PlayManager.instance ? PlayManager.instance.gameMode.ToString() : "-") + ", timeScale: " + Time.timeScale);
		foreach (SoundManager sound in UnityEngine.Object.FindObjectsOfType<SoundManager>())
		{
			AudioSource music = sound.GetComponent<AudioSource>();
			Console.WriteLine("music: " + (music.clip ? music.clip.name : "-") + (music.isPlaying ? " (playing)" : " (off)"));
		}
		if (RecordManager.instance) Console.WriteLine("points: " + RecordManager.instance.dashPoint);
		if (Camera.main) Console.WriteLine("camera: " + Camera.main.backgroundColor);
		if (Player.instance) Console.WriteLine("player: " + Player.instance.transform.position + ", map: " + PlayManager.instance.mapManager.transform.position + (PlayManager.instance.mapManager.gameObject.activeSelf ? "" : " (hidden)"));
		foreach (TitlePlane title in UnityEngine.Object.FindObjectsOfType<TitlePlane>()) Console.WriteLine("title menu: x " + title.titleMenu.localPosition.x);
		foreach (OptionPanel tutorial in UnityEngine.Object.FindObjectsOfType<OptionPanel>()) Console.WriteLine("tutorial pages: x " + tutorial.optionMain.localPosition.x);
		foreach (GameObject window in Scenes.windows) if (window.activeInHierarchy) Console.WriteLine("window: " + window.name);
		foreach (StageUI stage in UnityEngine.Object.FindObjectsOfType<StageUI>())
			Console.WriteLine(stage.name + ": " + (stage.lockObject.activeSelf ? "lock " : stage.clearObject.activeSelf ? "clear " : "play ")
				+ (stage.percentText.gameObject.activeSelf ? stage.percentText.text : "✓"));
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (label.GetComponentInParent<StageUI>() == null) Console.WriteLine("label " + PathOf(label.transform) + ": " + label.text);
	}

	/// <summary>
	/// The map editor: place X Y LAYER STYLE, hide X Y HIDESTYLE HX HY, remove X Y LAYER, save PATH, load NAME.
	/// </summary>
	static void Editor(string[] w)
	{
		MapCreator creator = MapCreator.instance;
		if (w[0] == "save") { creator.SaveMapData(w[1]); return; }
		if (w[0] == "load") { creator.LoadMapData(w[1]); return; }
		float x = Number(w[1]), y = Number(w[2]);
		TileInfo tile = creator.tiles.Find(t => t.transform.localPosition.x == x && t.transform.localPosition.y == y);
		switch (w[0])
		{
			case "place":
				if (tile == null) tile = creator.AddTile(x, y);
				tile.UpdateMaterial(0, 0, (TILELAYER)Enum.Parse(typeof(TILELAYER), w[3]), (TILESTYLE)Enum.Parse(typeof(TILESTYLE), w[4]));
				break;
			case "hide": tile.UpdateHideBrick((HIDEBRICKSTYLE)Enum.Parse(typeof(HIDEBRICKSTYLE), w[3]), new Vector3(Number(w[4]), Number(w[5]), 0f)); break;
			case "remove": tile.RemoveLayer((TILELAYER)Enum.Parse(typeof(TILELAYER), w[3])); break;
			default: throw new ArgumentException("unknown command");
		}
	}
}
