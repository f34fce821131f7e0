// The example's scenes: Unity's scene files are not here, so these builders make the objects the
// scripts expect, wired as the code reads them. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>An NGUI button's onClick list, as a scene wires it: clicking the object runs it.</summary>
public class SceneButton : MonoBehaviour
{
	/// <summary>
	/// Called straight from OnClick, so it must be set before the first click; every SceneButton
	/// made in Scenes gets it at creation, through Button or directly.
	/// </summary>
	public Action onClick;
	void OnClick() { onClick(); }
}

/// <summary>
/// Builds each scene in code: Register maps a scene name to a builder, and each builder clears
/// windows, then creates, parents and wires its objects through the helpers below, so what one
/// object reads from another is set before play.
/// </summary>
public static class Scenes
{
	/// <summary>The windows and panels that show lists when they are open.</summary>
	public static List<GameObject> windows = new List<GameObject>();

	/// <summary>
	/// A scene loaded by name must use one of these three names; the helper scene's LoadLogo
	/// object, for one, names "Logo".
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Logo", LogoScene);
		Engine.AddScene("Game", GameScene);
		Engine.AddScene("Helpers", HelperScene);
	}

	static string Setting(string name, string file)
	{
		return Environment.GetEnvironmentVariable(name) ?? FileUrl(file);
	}

	/// <summary>The file:// address of a file beside the program.</summary>
	static string FileUrl(string file)
	{
		// Joining with the base directory turns a bare file name into an absolute path, which the
		// Uri constructor needs; AbsoluteUri then escapes characters such as spaces.
		return new Uri(System.IO.Path.Combine(AppContext.BaseDirectory, file)).AbsoluteUri;
	}

	/// <summary>
	/// Parents first, then sets the active flag; a null parent leaves the object at the scene root,
	/// and an object under an inactive parent stays inactive in the hierarchy whatever its own
	/// flag.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Windows start inactive unless asked otherwise and are recorded in windows; each scene
	/// builder clears that list first, so it holds only the current scene's windows.
	/// </summary>
	static GameObject Window(string name, Transform parent, bool active = false)
	{
		GameObject go = Make(name, parent, active);
		windows.Add(go);
		return go;
	}

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static GameObject Button(string name, Transform parent, Action onClick)
	{
		SceneButton button = Add<SceneButton>(name, parent);
		button.onClick = onClick;
		return button.gameObject;
	}

	/// <summary>
	/// A dialog: an inactive, listed window carrying a TweenScale of 0.2 seconds whose from and to
	/// are left as the component sets them.
	/// </summary>
	static TweenScale Box(string name, Transform parent)
	{
		TweenScale tween = Window(name, parent).AddComponent<TweenScale>();
		tween.duration = 0.2f;
		return tween;
	}

	/// <summary>
	/// Enum.GetNames lists names by value, so when the members are numbered from 0 the clip at
	/// index k is named after the member with value k.
	/// </summary>
	static AudioClip[] Clips(Type names)
	{
		List<AudioClip> clips = new List<AudioClip>();
		foreach (string name in Enum.GetNames(names)) clips.Add(new AudioClip { name = name });
		return clips.ToArray();
	}

	static void LogoScene()
	{
		windows.Clear();
		Camera camera = Add<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.backgroundColor = Color.white;
		WedgeLogo wedge = Add<WedgeLogo>("WedgeLogo");
		wedge.logo = new GameObject[] { Window("Logo1", wedge.transform, true), Window("Logo2", wedge.transform) };
	}

	/// <summary>NGUI's helper scripts that the game's scenes don't use, in one plain scene.</summary>
	static void HelperScene()
	{
		windows.Clear();
		Add<Camera>("Main Camera").tag = "MainCamera";
		Add<DownloadTexture>("Picture").url = FileUrl("blank.png");
		UIViewport viewport = Add<UIViewport>("Viewport");
		viewport.topLeft = Make("TopLeft").transform;
		viewport.topLeft.position = new Vector3(0f, 5f, 0f);
		viewport.bottomRight = Make("BottomRight").transform;
		// With the top-left at height 5 and the bottom-right 80/9, about 8.89, across, the
		// rectangle is 8.89 by 5, a 16:9 shape.
		viewport.bottomRight.position = new Vector3(80f / 9f, 0f, 0f);
		viewport.fullSize = 2f;
		Add<LoadLevelOnClick>("LoadLogo").levelName = "Logo";
		ExampleDragDropSurface surface = Add<ExampleDragDropSurface>("Surface");
		surface.transform.position = new Vector3(3f, 4f, 0f);
		surface.transform.localScale = new Vector3(2f, 2f, 2f);
		// The prefab's parent Prefabs is inactive, so Placed stays out of play while the item can
		// still copy it.
		Add<ExampleDragDropItem>("Item").prefab = Make("Placed", Make("Prefabs", null, false).transform);
		UiColorChange rainbow = Add<UiColorChange>("Rainbow");
		rainbow.uiSprite = rainbow.gameObject.AddComponent<UISprite>();
	}

	static void GameScene()
	{
		windows.Clear();
		Camera world = Add<Camera>("Main Camera");
		world.tag = "MainCamera";
		world.transform.position = new Vector3(8f, 2f, -10f);
		Camera ui = Add<Camera>("UI Camera");
		ui.orthographicSize = 1f;

		// Read by others in Awake and OnEnable, so made first.
		Add<RecordManager>("RecordManager");
		Add<TimeManager>("TimeManager");
		SoundManager sound = Add<SoundManager>("SoundManager");
		// Four AudioSources in all: one on the SoundManager object and three on its Sfx child.
		sound.gameObject.AddComponent<AudioSource>();
		GameObject sfx = Make("Sfx", sound.transform);
		for (int i = 0; i < 3; i++) sfx.AddComponent<AudioSource>();
		sound.musics = Clips(typeof(MUSIC));
		sound.sfxs = Clips(typeof(SFX));
		PlayManager play = Add<PlayManager>("PlayManager");
		Add<GoogleMobileAdsManager>("GoogleMobileAdsManager");
		Add<GoogleAnalysticsManager>("GoogleAnalysticsManager");
		Add<CheckExcuteApp>("CheckExcuteApp").url = Setting("APP_STATUS_URL", "status.txt");
		Add<CameraManager>("CameraManager");
		Add<BgObject>("Background");

		// Prefabs stay under an inactive root, as assets outside the scene.
		Transform prefabs = Make("Prefabs", null, false).transform;
		// MaterialDB hands out one blank material per land, stage, layer and style key, made on
		// first request and reused after.
		MaterialDB materialDB = Add<MaterialDB>("MaterialDB");
		GameObject layer = Make("Layer", prefabs);
		layer.AddComponent<Renderer>();
		Material hideMaterial = new Material(Shader.Find("Sprites/Default"));
		HideBrickDB hideBrickDB = Add<HideBrickDB>("HideBrickDB", prefabs);
		// One prefab per HIDEBRICKSTYLE member; entry i is named after the member with value i.
		hideBrickDB.hideBrickDB = new GameObject[Enum.GetNames(typeof(HIDEBRICKSTYLE)).Length];
		for (int i = 0; i < hideBrickDB.hideBrickDB.Length; i++)
		{
			GameObject brick = Make(((HIDEBRICKSTYLE)i).ToString(), prefabs);
			brick.AddComponent<Renderer>().material = hideMaterial;
			// H_n is n tiles wide, V_n n tiles high.
			int n = i < (int)HIDEBRICKSTYLE.V_1 ? i + 1 : i - (int)HIDEBRICKSTYLE.V_1 + 1;
			// For i below V_1, i = 2 gives n = 3 and a 3 by 1 box; i = V_1 + 1 gives n = 2 and a 1
			// by 2 box.
			brick.AddComponent<BoxCollider2D>().size = i < (int)HIDEBRICKSTYLE.V_1 ? new Vector2(n, 1f) : new Vector2(1f, n);
			hideBrickDB.hideBrickDB[i] = brick;
		}
		HideBrick hideBrick = Add<HideBrick>("HideBrick", prefabs);
		hideBrick.hideBrickDB = hideBrickDB;
		TileInfo tile = Add<TileInfo>("Tile", prefabs);
		tile.materialDB = materialDB;
		tile.baseLayer = layer;
		// The base layer and hide brick are prefabs under the inactive root, while MaterialDB is a
		// live scene object shared with MapCreator.
		tile.hideBrick = hideBrick.gameObject;

		MapManager map = Add<MapManager>("Map");
		MapCreator creator = Add<MapCreator>("MapCreator");
		// Map is the object MapManager scrolls left while the mode is PLAY_GAME; MapCreator gets
		// its transform and the tile prefab.
		creator.map = map.transform;
		creator.tilePrefab = tile.gameObject;
		creator.hideBrickMaterial = hideMaterial;
		creator.materialDB = materialDB;

		GameObject cloud = Make("Cloud", prefabs);
		cloud.AddComponent<Renderer>();
		// Clouds is a child of Map, so it scrolls with the map; Water is not under Map, so the
		// map's scrolling does not carry it.
		CloudManager clouds = Add<CloudManager>("Clouds", map.transform);
		WaterManager water = Add<WaterManager>("Water");
		// 21 stage slots on land 1 and none on land 2, as many as the title's stage buttons and
		// the unlock cost lists.
		clouds.land1Stages = new Cloud[21];
		clouds.land2Stages = new Cloud[0];
		water.land1Stages = new GameObject[21];
		water.land2Stages = new GameObject[0];
		for (int i = 0; i < 21; i++)
		{
			clouds.land1Stages[i] = Add<Cloud>("Clouds" + i, clouds.transform);
			clouds.land1Stages[i].nearObject = new GameObject[] { cloud };
			clouds.land1Stages[i].farObject = new GameObject[] { cloud };
			clouds.land1Stages[i].maxCount = 4;
			water.land1Stages[i] = Make("Water" + i, water.transform);
			water.land1Stages[i].AddComponent<Renderer>();
		}
		GameObject bottomFloor = Make("BottomFloor", prefabs);
		BoxCollider2D deadBox = bottomFloor.AddComponent<BoxCollider2D>();
		deadBox.isTrigger = true;
		deadBox.offset = new Vector2(0f, -6f);
		// A trigger 10000 wide and 1 high, centred 6 below BottomFloor's origin, so it spans from
		// -5000 to 5000 in x relative to it.
		deadBox.size = new Vector2(10000f, 1f);
		bottomFloor.AddComponent<DeadTrigger>();
		BottomFloorManager bottom = Add<BottomFloorManager>("BottomFloorManager");
		bottom.bottomFloor = bottomFloor;

		GameObject playerObject = Make("Player");
		playerObject.layer = 10;
		// The start x of 4.3 matches Player.startPosX, which Player.Reset uses for every later
		// start.
		playerObject.transform.position = new Vector3(4.3f, 1f, 0f);
		playerObject.AddComponent<Rigidbody2D>();
		playerObject.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1f);
		playerObject.AddComponent<PlayerCheck>().jumpSpeed = 1f;
		// Added after the Rigidbody2D because Player.Awake fetches it; on this active object Awake
		// runs inside AddComponent, so the reverse order would leave rb2d null.
		Player player = playerObject.AddComponent<Player>();

		// UI: the main panel slides away when a stage starts.
		Transform root = Make("UI Root").transform;
		UISprite bgSprite = Add<UISprite>("Backdrop", root);
		bgSprite.height = 720;
		Transform mainPanel = Make("MainPanel", root).transform;

		MessageBox msgBox = Add<MessageBox>("MessageBox", root);
		// On a goal, Player opens the review box through this reference while RecordManager's
		// writeReview is false.
		player.msgBox = msgBox;
		Transform box = msgBox.transform;
		msgBox.mainPanel = mainPanel;
		msgBox.mapManager = map;
		msgBox.bg = Window("Bg", box);
		msgBox.exitGame = Box("ExitGame", box);
		Button("Quit", msgBox.exitGame.transform, msgBox.QuitGame);
		Button("Cancel", msgBox.exitGame.transform, msgBox.CloseExitGameBox);
		msgBox.reviewGame = Box("Review", box);
		Button("Write", msgBox.reviewGame.transform, msgBox.OpenReviewPage);
		Button("Later", msgBox.reviewGame.transform, msgBox.CloseReviewBox);
		msgBox.pauseGame = Box("Pause", box);
		Button("Resume", msgBox.pauseGame.transform, msgBox.Resume);
		Button("Title", msgBox.pauseGame.transform, msgBox.GoToTitle);
		// The pause button sits directly under MessageBox, is not put in windows and starts
		// active.
		Button("PauseButton", box, msgBox.PauseGame);
		msgBox.unlockMsg = Box("Unlock", box);
		UnlockMsgWindow unlockWindow = msgBox.unlockMsg.gameObject.AddComponent<UnlockMsgWindow>();
		unlockWindow.unlockMsg = Label("Message", unlockWindow.transform);
		unlockWindow.unlockValue = Label("Cost", unlockWindow.transform);
		Button("Ok", unlockWindow.transform, msgBox.UnlockStage);
		Button("Cancel", unlockWindow.transform, msgBox.CloseUnlockWindow);
		msgBox.movieMsg = Box("Movie", box);
		Button("Watch", msgBox.movieMsg.transform, msgBox.ShowMoveAds);
		Button("Close", msgBox.movieMsg.transform, msgBox.CloseMovieAdsWindow);
		msgBox.numbers = new GameObject[3];
		// Counting down: i = 0 makes Count3 reading "3", i = 2 makes Count1 reading "1"; all three
		// are then hidden.
		for (int i = 0; i < 3; i++) msgBox.numbers[i] = Label("Count" + (3 - i), box, (3 - i) + "").gameObject;
		foreach (GameObject number in msgBox.numbers) number.SetActive(false);
		UnlockPointDB unlockPointDB = Add<UnlockPointDB>("UnlockPointDB");
		unlockPointDB.hardLand = new List<ObscuredInt>();
		unlockPointDB.easyLand = new List<ObscuredInt>();
		for (int i = 0; i < 21; i++)
		{
			// Stage i costs i × 30 on the hard land and i × 10 on the easy one, e.g. stage 5 costs
			// 150 and 50; stage 0 costs nothing. The ints convert implicitly to ObscuredInt.
			unlockPointDB.hardLand.Add(i * 30);
			unlockPointDB.easyLand.Add(i * 10);
		}
		msgBox.unlockPointDB = unlockPointDB;
		msgBox.newGameAds = Window("NewGameAds", box);
		// Opens the new game, records it through RecordManager, then closes this window.
		Button("Open", msgBox.newGameAds.transform, () => { msgBox.OpenNewGame(); RecordManager.instance.SaveOpenNewGameTheLock(); msgBox.CloseNewGameAdsWindow(); });
		Button("Close", msgBox.newGameAds.transform, msgBox.CloseNewGameAdsWindow);
		GameObject newGame = Window("NewGameLink", box);
		UITexture newGameTexture = newGame.AddComponent<UITexture>();
		// Like the ads window's Open button, but the window is closed through
		// PlayManager.OnCloseNewGameLink, which calls the loader's CloseNewGameLink.
		Button("Open", newGame.transform, () => { msgBox.OpenNewGame(); RecordManager.instance.SaveOpenNewGameTheLock(); play.OnCloseNewGameLink(); });
		Button("Close", newGame.transform, play.OnCloseNewGameLink);
		msgBox.newGameObject = newGame;
		// PlayManager.Start gives this loader newGameLinkURL, and while the mode is TITLE its
		// Update calls ActiveNewGameLink whenever the loader reports ready.
		UIDownloadTexture newGameLink = Add<UIDownloadTexture>("NewGameLinkLoader");
		newGameLink.targetTexture = newGameTexture;
		newGameLink.mainObject = newGame;

		play.reviewURL = "market://details?id=com.example.game";
		play.newGameLinkURL = Setting("NEW_GAME_LINK_URL", "blank.png");
		play.newGameLink = newGameLink;
		// PlayManager.Reset uses these four to put map, clouds, water and bottom floor back at
		// their starts.
		play.mapManager = map;
		play.cloudManager = clouds;
		play.waterManager = water;
		play.bottomFloorManager = bottom;

		// Title: a page of 21 stages, the land switch and the records.
		TitlePlane title = Add<TitlePlane>("Title", mainPanel);
		Transform titleMenu = Make("TitleMenu", mainPanel).transform;
		Transform stages = Make("Stages", titleMenu).transform;
		title.titleMenu = titleMenu;
		title.uiCamera = ui;
		title.deadCount = Label("DeadCount", title.transform);
		title.dashPoint = Label("DashPoint", title.transform);
		title.msgBoxPlane = msgBox.bg;
		title.newGameObject = newGame;
		title.landHard = Window("LandHard", title.transform, true);
		title.landNormal = Window("LandNormal", title.transform, true);
		StageUI[] stageUI = new StageUI[21];
		for (int i = 0; i < 21; i++)
		{
			StageUI stage = Add<StageUI>("Stage" + i, stages);
			stage.stageIdx = i;
			// Red rises 0.03 a stage, from 0.2 at stage 0 to 0.8 at stage 20; green and blue stay
			// 0.6 and 0.9.
			stage.stageColor = new Color(0.2f + i * 0.03f, 0.6f, 0.9f);
			// Cycles values 1 to 12: stage 0 gets 1, stage 11 gets 12 and stage 12 gets 1 again;
			// value 0 is never chosen.
			stage.music = (MUSIC)(1 + i % 12);
			stage.playObject = Button("Play", stage.transform, stage.StartStage);
			stage.clearObject = Button("Clear", stage.transform, stage.StartStage);
			stage.lockBg = Make("LockBg", stage.transform);
			stage.percentText = Label("Percent", stage.transform);
			stage.clearCheck = Make("ClearCheck", stage.transform);
			lockState lockObject = Add<lockState>("Lock", stage.transform);
			lockObject.msgBox = msgBox;
			// A click on the lock calls MoveDown; the UnlockMenu button under LockBg calls
			// ShowUnlockWindow and its Back child calls MoveUp.
			lockObject.gameObject.AddComponent<SceneButton>().onClick = lockObject.MoveDown;
			lockObject.lowMenu = Button("UnlockMenu", stage.lockBg.transform, lockObject.ShowUnlockWindow);
			Button("Back", lockObject.lowMenu.transform, lockObject.MoveUp);
			stage.lockObject = lockObject.gameObject;
			stageUI[i] = stage;
		}

		// Menus.
		MenuManager menu = Add<MenuManager>("MenuManager", root);
		menu.bgSprite = bgSprite;
		Button("OptionButton", mainPanel, menu.ShopOption);
		Transform option = Window("Option", menu.transform).transform;
		menu.optionPanel = option;
		foreach (SOUNDOnOff kind in new SOUNDOnOff[] { SOUNDOnOff.MUSIC, SOUNDOnOff.SFX })
		{
			ButtonOnOff onOff = Add<ButtonOnOff>(kind == SOUNDOnOff.MUSIC ? "Music" : "Effects", option);
			onOff.sound = kind;
			onOff.mySprite = onOff.gameObject.AddComponent<UISprite>();
			onOff.mySprite.spriteName = onOff.offSpriteName;
			onOff.gameObject.AddComponent<ButtonPressOffset>();
		}
		// The stage list reads the land again when the title comes back from the options.
		Button("Hard", option, title.ChangeToHard);
		Button("Normal", option, title.ChangeToNormal);
		Button("TutorialButton", option, menu.ShowTutorial);
		Button("Review", option, menu.ShowReviewPage);
		Button("Close", option, menu.HideOption);
		IapManager iap = Add<IapManager>("Shop", option);
		Button("RemoveAds", iap.transform, iap.RemoveAds);
		Button("Restore", iap.transform, iap.RestoreMyPurchase);
		OptionPanel tutorialPanel = Window("Tutorial", menu.transform).AddComponent<OptionPanel>();
		menu.tutorialPanel = tutorialPanel.transform;
		tutorialPanel.optionMain = Make("Pages", tutorialPanel.transform).transform;
		// Four pages side by side, 1280 apart: page i sits at x = i × 1280, so page 3 is at 3840.
		for (int i = 0; i < 4; i++) Make("Page" + i, tutorialPanel.optionMain).transform.localPosition = new Vector3(i * 1280f, 0f, 0f);
		tutorialPanel.optionSelectIcon = Make("Marker", tutorialPanel.transform).transform;
		Button("Close", tutorialPanel.transform, menu.HideTutorial);
		menu.nextPanel = Window("NextMenu", menu.transform).transform;

		DeadMenu dead = Window("DeadMenu", menu.transform).AddComponent<DeadMenu>();
		menu.deadPanel = dead.transform;
		dead.mainPanel = mainPanel;
		dead.mapManager = map;
		dead.worldCamera = world;
		dead.uiCamera = ui;
		dead.stageUI = stageUI;
		dead.msgbox = msgBox;
		// Top and Bottom start 400 above and 400 below; only from and duration are set here.
		dead.tween = new TweenPosition[] { Add<TweenPosition>("Top", dead.transform), Add<TweenPosition>("Bottom", dead.transform) };
		dead.tween[0].from = new Vector3(0f, 400f, 0f);
		dead.tween[1].from = new Vector3(0f, -400f, 0f);
		foreach (TweenPosition tween in dead.tween) tween.duration = 0.5f;
		UISprite shade = Add<UISprite>("Shade", dead.transform);
		dead.tweenColor = new TweenColor[] { shade.gameObject.AddComponent<TweenColor>() };
		dead.tweenColor[0].from = new Color(0f, 0f, 0f, 0f);
		dead.tweenColor[0].to = new Color(0f, 0f, 0f, 0.5f);
		dead.tweenColor[0].duration = 0.5f;
		dead.deadTextTr = Make("DeadText", dead.transform).transform;
		dead.deadPercent = Label("Percent", dead.deadTextTr);
		// These labels are children of Bottom, so they slide with it.
		dead.attemptCount = Label("Attempts", dead.tween[1].transform);
		dead.jumpCount = Label("Jumps", dead.tween[1].transform);
		Button("Retry", dead.transform, dead.RetryMenu);
		Button("Title", dead.transform, dead.CloseMenu);
		Button("Next", dead.transform, dead.NextStage);

		TutorialManager tutorial = Add<TutorialManager>("TutorialManager", root);
		tutorial.touchGuard = Button("TouchGuard", tutorial.transform, tutorial.HideTutorial);
		// Button returns an active object, so the guard is hidden here and added to windows by
		// hand, as it is not made through Window.
		tutorial.touchGuard.SetActive(false);
		windows.Add(tutorial.touchGuard);
		tutorial.tutorialPage = new GameObject[4];
		for (int i = 0; i < 4; i++) tutorial.tutorialPage[i] = Window("TutorialPage" + i, tutorial.transform);
	}
}
