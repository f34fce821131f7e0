/*
 * Plays scripts through Game.Run and checks what the example printed, what it saved to the prefs
 * file, or which scene objects remain after the run. Game.Run points PREFS_FILE at a new prefs
 * file or at the one it is given. A test can pass the same file to a later run, which then starts
 * from what the earlier run saved. Output is cut into show blocks on "mode: ". Prefs are written
 * as space-separated key=value pairs that NewPrefs puts one to a line, so no value may contain a
 * space. The assembly turns off parallel test runs, so no other test changes the shared singletons
 * and environment variables while a test is running.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test a feature, played through the example's scenes as a player types it.</summary>
public class PlayTests
{
	/// <summary>
	/// version1_4update=True is what the old-save migration writes (see the restart test), so prefs
	/// built on this prefix start as an already migrated save; the trailing space lets a test
	/// append more pairs.
	/// </summary>
	const string Saved = "StageCount=21 version1_4update=True ";

	/// <summary>
	/// Index 0 holds whatever was printed before the first show, and index n holds the nth show.
	/// </summary>
	static string[] Shows(string output) { return output.Split("mode: "); }

	[Fact]
	public void LogosShowOneThenTheOtherThenTheTitle()
	{
		// Two 2.1 s waits add up to the 4.2 s that Game.Title waits before it reaches the title.
		string[] shows = Shows(Game.Run("show\nwait 2.1\nshow\nwait 2.1\nshow\n"));
		Assert.Contains("window: Logo1", shows[1]);
		Assert.DoesNotContain("Logo2", shows[1]);
		Assert.Contains("window: Logo2", shows[2]);
		Assert.DoesNotContain("Logo1", shows[2]);
		Assert.StartsWith("TITLE", shows[3]);
	}

	[Fact]
	public void TitleShowsEachStageAndTheRecords()
	{
		// Keys are land-stage plus a field, and land 1 is the land the title shows first:
		// 1-0per=100 marks Stage0 cleared, 1-1lock=False with 1-1per=45 opens Stage1 at 45%, and
		// Stage2, which has no keys, stays locked at 0%.
		string prefs = Game.NewPrefs(Saved + "1-0per=100 1-1lock=False 1-1per=45 total_dead=7 dashPoint=12");
		string shown = Game.Last(Game.Run(Game.Title + "show\n", prefs));
		Assert.Contains("Stage0: clear ✓", shown);
		Assert.Contains("Stage1: play 45%", shown);
		Assert.Contains("Stage2: lock 0%", shown);
		Assert.Contains("Title/DeadCount: 7", shown);
		Assert.Contains("Title/DashPoint: 12", shown);
	}

	[Fact]
	public void TitleSwipeTurnsAPage()
	{
		Game.Run(Game.Title + "swipe 900 300\nwait 0.5\n");
		// Dragging from 900 to 300 moves titleMenu one page, 1280 units, to the left.
		Assert.Equal(-1280f, Game.Find<TitlePlane>().titleMenu.localPosition.x);
	}

	[Fact]
	public void LandSwitchShowsTheOtherLandsStages()
	{
		string prefs = Game.NewPrefs(Saved + "0-0per=50");
		string[] shows = Shows(Game.Run(Game.Title + "click OptionButton\nclick Option/Hard\nclick Option/Close\nwait 0.5\nshow\n"
			+ "click OptionButton\nclick Option/Normal\nclick Option/Close\nwait 0.5\nshow\n", prefs));
		// Land 0's keys appear under LandHard, so the 0-0per=50 record shows there and not after
		// the switch back to LandNormal.
		Assert.Contains("window: LandHard", shows[1]);
		Assert.Contains("Stage0: play 50%", shows[1]);
		Assert.Contains("window: LandNormal", shows[2]);
		Assert.Contains("Stage0: play 0%", shows[2]);
	}

	[Fact]
	public void StartingAStageLoadsItsMapAndPlayBeginsAfterTheSlide()
	{
		string[] shows = Shows(Game.Run(Game.Title + "click Stage0/Play\nshow\nwait 1.1\nshow\n"));
		// The map loads while the LOADING mode shows, and PLAY_GAME begins within 1.1 s; Stage0
		// plays the STAGE1 track, so track numbers run one ahead of stage indexes.
		Assert.StartsWith("LOADING", shows[1]);
		Assert.Contains("music: STAGE1 (playing)", shows[1]);
		Assert.Contains("camera: RGBA(0.200, 0.600, 0.900", shows[1]);
		Assert.StartsWith("PLAY_GAME", shows[2]);
		// Stage0's map has 51 tiles, each carrying one AirBrick, plus four items and at least one
		// tile with a hiding brick.
		Assert.Equal(51, MapCreator.instance.tiles.Count);
		Assert.Equal(46f, MapCreator.instance.lastPosX);
		Assert.Equal(1f, MapCreator.instance.startPosY);
		Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<ItemBick>().Length);
		Assert.Equal(51, UnityEngine.Object.FindObjectsOfType<AirBrick>().Length);
		Assert.NotNull(MapCreator.instance.tiles.Find(t => t.hideTransform != null));
	}

	[Fact]
	public void PlayScrollsTheMapAndATapJumps()
	{
		string[] shows = Shows(Game.Run(Game.Stage0 + "wait 0.5\nshow\ntap\nwait 0.3\n"));
		// The player stays at x 4.30 while the map moves left; a tap then lifts the player above
		// 1.5 within 0.3 s.
		Assert.Contains("player: (4.30, 0.20, 0.00), map: (-3.8", shows[1]);
		Assert.True(Player.instance.transform.position.y > 1.5f);
		Assert.NotEqual(-6.4f, Game.Find<BgObject>().transform.position.x);
		WaterManager water = Game.Find<WaterManager>();
		// Only the water and cloud objects of the current stage, index 0, are active.
		Assert.True(water.land1Stages[0].activeSelf);
		Assert.False(water.land1Stages[1].activeSelf);
		Assert.True(Game.Find<CloudManager>().land1Stages[0].transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Game.Find<CloudManager>().land1Stages[1].transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ItemsThrowHideAndTeach()
	{
		// At 1.5 s the first tutorial page opens with time stopped; the next show comes 1 s later,
		// and a click on TouchGuard closes the page.
		string[] shows = Shows(Game.Run(Game.Title + "click Stage0/Play\nwait 1.5\nshow\nwait 1\nshow\nclick TouchGuard\nwait 0.1\nshow\n"));
		Assert.Contains("timeScale: 0", shows[1]);
		Assert.Contains("window: TutorialPage0", shows[1]);
		// Copies the player line from the first show and expects it unchanged after the extra
		// second, so the player did not move while time was stopped.
		Assert.Contains(shows[1].Substring(shows[1].IndexOf("player")).Split('\n')[0], shows[2]);
		Assert.Contains("timeScale: 1", shows[3]);
		Assert.DoesNotContain("TutorialPage0", shows[3]);

		// A tap 0.85 s into play, followed by 3.2 s, leaves the player above 3, higher than a
		// plain jump reaches in the scroll test.
		Game.Run(Game.Stage0 + "wait 0.85\ntap\nwait 3.2\n");
		Assert.True(Player.instance.transform.position.y > 3f);

		// After 6.5 s the hiding brick is flattened to height 0; after a clear and a dismissed
		// review, the last assert finds it restored to 1.
		Game.Run(Game.Stage0 + "wait 0.85\ntap\nwait 6.5\n");
		Transform hidden = MapCreator.instance.tiles.Find(t => t.hideTransform != null).hideTransform;
		Assert.Equal(0f, hidden.localScale.y);
		Game.Run(Game.Clear0 + "click Review/Later\nwait 1\n");
		Assert.Equal(1f, MapCreator.instance.tiles.Find(t => t.hideTransform != null).hideTransform.localScale.y);
	}

	[Fact]
	public void DeathIsRecordedSavedAndShown()
	{
		string prefs = Game.NewPrefs();
		string shown = Game.Last(Game.Run(Game.Stage0 + "wait 3\nshow\n", prefs));
		// A death after 3 s with no jump reaches 28% of Stage0 and counts one try; the saved keys
		// carry the same numbers, plus one point for the attempt.
		Assert.Contains("DeadText/Percent: 28%", shown);
		Assert.Contains("Attempts: Tries: 1", shown);
		Assert.Contains("Jumps: Jumps: 0", shown);
		string saved = File.ReadAllText(prefs);
		foreach (string line in new string[] { "1-0per=28", "1-0dead=1", "1-0playC=1", "total_dead=1", "dashPoint=1" })
			Assert.Contains(line, saved);
	}

	[Fact]
	public void DeadMenuRetriesGoesToTitleOrNext()
	{
		string[] shows = Shows(Game.Run(Game.Stage0 + "wait 3\nclick DeadMenu/Retry\nwait 1\nshow\nwait 3\nclick DeadMenu/Title\nwait 1\nshow\n"));
		Assert.StartsWith("PLAY_GAME", shows[1]);
		// -2.5 is short of the -3.8 that the map reaches after 0.5 s of play, so the retry began a
		// new run.
		Assert.Contains("map: (-2.5", shows[1]);
		Assert.StartsWith("TITLE", shows[2]);
		Assert.Contains("music: TITLE (playing)", shows[2]);
		Assert.Contains("Stage0: play 28%", shows[2]);

		// Next moves to stage index 1, which plays the STAGE2 track and has no hiding brick.
		string shown = Game.Last(Game.Run(Game.Stage0 + "wait 3\nclick DeadMenu/Next\nwait 2\nshow\n"));
		Assert.StartsWith("PLAY_GAME", shown);
		Assert.Contains("music: STAGE2 (playing)", shown);
		Assert.Equal(1, RecordManager.instance.currentStage);
		Assert.Null(MapCreator.instance.tiles.Find(t => t.hideTransform != null));
	}

	[Fact]
	public void ClearShowsWelldoneUnlocksTheNextStageAndAsksForAReviewFirst()
	{
		string prefs = Game.NewPrefs();
		// With a fresh save, a clear opens the review window ahead of the dead menu, and Write
		// opens the store page before the Well done menu appears.
		string output = Game.Run(Game.Clear0 + "show\nclick Review/Write\nwait 1.5\nshow\n", prefs);
		string[] shows = Shows(output);
		Assert.Contains("window: Review", shows[1]);
		Assert.DoesNotContain("window: DeadMenu", shows[1]);
		Assert.Contains("OpenURL: market://details", output);
		Assert.Contains("DeadText/Percent: Well done!", shows[2]);
		// The attempt pays one of these 101 points, as dashPoint=1 in the death test shows.
		Assert.Contains("points: 101", shows[2]);
		Assert.Contains("Jumps: Jumps: 1", shows[2]);
		string saved = File.ReadAllText(prefs);
		Assert.Contains("1-0per=100", saved);
		Assert.Contains("1-1lock=False", saved);
		Assert.Contains("writeReview=True", saved);

		// Once writeReview=True is saved, a clear goes straight to the dead menu.
		string shown = Game.Last(Game.Run(Game.Clear0 + "wait 1\nshow\n", Game.NewPrefs(Saved + "writeReview=True")));
		Assert.Contains("window: DeadMenu", shown);
		Assert.DoesNotContain("window: Review", shown);
	}

	[Fact]
	public void LockedStageUnlocksOnlyWithEnoughPoints()
	{
		const string unlock = Game.Title + "click Stage1/Lock\nwait 0.5\nclick Stage1/LockBg/UnlockMenu\nshow\nclick Unlock/Ok\nshow\n";
		// Stage1 costs 10 points, so 5 points bring the refusal message and leave the points
		// unchanged.
		string[] shows = Shows(Game.Run(unlock, Game.NewPrefs(Saved + "dashPoint=5")));
		Assert.Contains("Unlock/Message: Unlock this stage for 10 points?", shows[1]);
		Assert.Contains("Unlock/Cost: - 10", shows[1]);
		Assert.Contains("Unlock/Message: You need more points.", shows[2]);
		Assert.Contains("points: 5", shows[2]);

		string prefs = Game.NewPrefs(Saved + "dashPoint=25");
		// After a paid unlock, the unlock menu is no longer active, so clicking it again only
		// prints the runner's no-active-object line.
		string output = Game.Run(unlock + "click Stage1/LockBg/UnlockMenu\n", prefs);
		Assert.DoesNotContain("window: Unlock", Shows(output)[2]);
		Assert.Contains("no active object Stage1/LockBg/UnlockMenu", output);
		// The unlock was saved: the next run reads 25 - 10 = 15 points and shows Stage1 open.
		string shown = Game.Last(Game.Run(Game.Title + "show\n", prefs));
		Assert.Contains("points: 15", shown);
		Assert.Contains("Stage1: play 0%", shown);
	}

	[Fact]
	public void PauseResumesAfterACountdownOrGoesToTitle()
	{
		// Pause, resume into the countdown, pause again during it, resume and let it finish, then
		// pause with esc and leave for the title.
		string[] shows = Shows(Game.Run(Game.Stage0 + "click PauseButton\nwait 1\nshow\nclick Pause/Resume\nwait 0.7\nshow\nclick PauseButton\nwait 1\nshow\nclick Pause/Resume\nwait 1.6\nshow\nesc\nclick Pause/Title\nwait 1.5\nshow\n"));
		Assert.StartsWith("PLAY_GAME, timeScale: 0", shows[1]);
		Assert.Contains("window: Pause", shows[1]);
		Assert.Contains("timeScale: 0", shows[2]);
		Assert.Contains("Count2: 2", shows[2]);
		// Pausing during the countdown stops it, so the countdown box is gone and time stays
		// stopped.
		Assert.StartsWith("PLAY_GAME, timeScale: 0", shows[3]);
		Assert.Contains("window: Pause", shows[3]);
		Assert.DoesNotContain("MessageBox/Count", shows[3]);
		// The countdown ends between 0.7 s and 1.6 s after Resume and sets timeScale back to 1.
		Assert.StartsWith("PLAY_GAME, timeScale: 1", shows[4]);
		Assert.StartsWith("TITLE, timeScale: 1", shows[5]);
		Assert.Contains("music: TITLE (playing)", shows[5]);
	}

	[Fact]
	public void EscOnTheTitleClosesTheLinkOpensTheExitBoxAndQuits()
	{
		// No Title prefix here, so the new-game link is still open at the first show; esc closes
		// it first, the next esc opens the exit box, the one after that closes it, and the last
		// esc opens it again for Quit.
		string output = Game.Run("wait 4.2\nshow\nesc\nshow\nesc\nshow\nesc\nshow\nesc\nclick ExitGame/Quit\nshow\n");
		string[] shows = Shows(output);
		Assert.Contains("window: NewGameLink", shows[1]);
		Assert.DoesNotContain("NewGameLink", shows[2]);
		Assert.Contains("window: ExitGame", shows[3]);
		Assert.DoesNotContain("ExitGame", shows[4]);
		Assert.Contains("Application.Quit", output);
		// Five parts means the show after Quit printed nothing, so quitting ended the run.
		Assert.Equal(5, shows.Length);
	}

	[Fact]
	public void OptionsSwitchMusicAndEffectsAndShowTheTutorialPages()
	{
		string[] shows = Shows(Game.Run(Game.Title + "click OptionButton\nwait 0.5\nshow\nclick Option/Music Press\nclick Option/TutorialButton\nwait 0.5\nshow\n"));
		Assert.StartsWith("OPTION", shows[1]);
		Assert.Contains("window: Option", shows[1]);
		Assert.StartsWith("TUTORIAL", shows[2]);
		Assert.Contains("window: Tutorial", shows[2]);
		// After the press, the button's transform sits at (3, -11, 0).
		Assert.Equal(new Vector3(3f, -11f, 0f).ToString(), Game.Find<ButtonPressOffset>().transform.localPosition.ToString());

		string output = Game.Run(Game.Title + "click OptionButton\nclick Option/Music OnOff\nclick Option/Effects OnOff\nshow\n"
			+ "click Option/Close\nclick Stage0/Play\nwait 1.5\nclick TouchGuard\ntap\nwait 3\nshow\n");
		shows = Shows(output);
		Assert.Contains("music: TITLE (off)", shows[1]);
		Assert.Contains("music: STAGE1 (off)", shows[2]);
		Assert.Contains("Percent: 28%", shows[2]);
		// The AudioSource stub logs every one-shot as "sound: ", so no such line after the first
		// show means effects stayed off through play.
		Assert.DoesNotContain("sound:", output.Substring(output.IndexOf("mode: ")));
	}

	[Fact]
	public void AdsFollowDeathsAndTheMovieOfferPaysPoints()
	{
		Assert.Contains("window: NewGameAds", Game.Last(Game.Run(Game.Stage0 + "wait 3\nshow\n")));
		string opened = Saved + "clickNewGameTheLock=True";
		// Once clickNewGameTheLock=True is saved, a death shows an interstitial ad instead of the
		// NewGameAds window.
		Assert.Contains("interstitial shown", Game.Run(Game.Stage0 + "wait 3\n", Game.NewPrefs(opened)));

		// Substring(9) drops Title's opening "wait 4.2\n", so the run waits 181 s on the title
		// instead; after that wait, a death offers the movie, and watching it adds 100 points to
		// the attempt's one.
		string[] shows = Shows(Game.Run("wait 181\n" + Game.Stage0.Substring(9) + "wait 3\nshow\nclick Movie/Watch\nshow\n", Game.NewPrefs(opened)));
		Assert.Contains("window: Movie", shows[1]);
		Assert.Contains("timeScale: 0", shows[1]);
		Assert.Contains("points: 101", shows[2]);
		Assert.Contains("timeScale: 1", shows[2]);

		// The first ShowSmartBanner loads the banner and shows it; the second only shows it again.
		string banner = Game.Run(Game.Title + "click GoogleMobileAdsManager ShowSmartBanner\nclick GoogleMobileAdsManager ShowSmartBanner\nclick GoogleMobileAdsManager HideSmartBanner\n");
		Assert.Contains("banner loaded and shown", banner);
		Assert.Contains("banner shown", banner);
		Assert.Contains("banner hidden", banner);
	}

	[Fact]
	public void NewGameLinkShowsOnTheTitleAndOpeningItPays()
	{
		string prefs = Game.NewPrefs();
		string output = Game.Run("wait 4.2\nshow\nclick NewGameLink/Open\nshow\n", prefs);
		string[] shows = Shows(output);
		Assert.Contains("window: NewGameLink", shows[1]);
		Assert.Contains("OpenURL: market://details", output);
		Assert.DoesNotContain("NewGameLink", shows[2]);
		// Opening the link pays 100 points and saves clickNewGameTheLock, which the ad test uses
		// to switch from the house ad to interstitials.
		Assert.Contains("points: 100", shows[2]);
		Assert.Contains("clickNewGameTheLock=True", File.ReadAllText(prefs));
	}

	[Fact]
	public void RecordsSurviveARestartAndAnOldSaveIsMigrated()
	{
		string prefs = Game.NewPrefs();
		// The second run reads the same prefs file, so the death record and its point carry over.
		Game.Run(Game.Stage0 + "wait 3\n", prefs);
		string shown = Game.Last(Game.Run(Game.Title + "show\n", prefs));
		Assert.Contains("Stage0: play 28%", shown);
		Assert.Contains("Title/DeadCount: 1", shown);
		Assert.Contains("Title/DashPoint: 1", shown);

		// An old save without version1_4update: points are set from total_dead, setLandIdx=1 opens
		// on LandHard with stages up to Stage5 playable, and the migration marker is written back.
		prefs = Game.NewPrefs("StageCount=21 total_dead=40 setLandIdx=1");
		shown = Game.Last(Game.Run(Game.Title + "show\n", prefs));
		Assert.Contains("points: 40", shown);
		Assert.Contains("window: LandHard", shown);
		Assert.Contains("Stage5: play 0%", shown);
		Assert.Contains("Stage6: lock 0%", shown);
		Assert.Contains("version1_4update=True", File.ReadAllText(prefs));
	}

	[Fact]
	public void AnalyticsHitsAtStart()
	{
		string output = Game.Run(Game.Title);
		// Tracking must start before the first app-view hit is sent.
		Assert.True(output.IndexOf("analytics: tracking started") < output.IndexOf("analytics APPVIEW: Game Start"));
		Assert.Contains("analytics: tracking started", output);
	}

	[Fact]
	public void AppStatusZeroQuits()
	{
		string status = Path.GetTempFileName();
		File.WriteAllText(status, "key:0");
		// The status is read from a local file through a file URI, and "key:0" quits before the
		// title ever shows.
		Environment.SetEnvironmentVariable("APP_STATUS_URL", new Uri(status).AbsoluteUri);
		try
		{
			string output = Game.Run(Game.Title + "show\n");
			Assert.Contains("Application.Quit", output);
			Assert.DoesNotContain("mode: TITLE", output);
		}
		finally { Environment.SetEnvironmentVariable("APP_STATUS_URL", null); }
	}

	[Fact]
	public void MapEditorPlacesRemovesSavesAndLoadsBack()
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Maps", "Edited.bytes");
		// "place x y layer style" puts a tile piece, "hide" gives the brick at x 2 its style and
		// hidden offset, and the map is saved under Resources/Maps so that "load Edited" finds it
		// by name.
		Game.Run("wait 4.2\nplace 0 0 BG BRICK_FLOOR_C\nplace 1 0 BG BRICK_FLOOR_C\nplace 1 0 OBSTACLE BRICK_THORN\nplace 2 0 OBSTACLE BRICK_HIDEBRICK_L\n"
			+ "hide 2 0 V_3 4 1.2\nremove 0 0 BG\nsave " + path + "\nload Edited\nwait 0.1\n");
		// The file can be deleted before the asserts because the load has already read it into the
		// scene.
		File.Delete(path);
		// Tiles 0 to 2 remain; tile 0 is empty after the remove, and tile 1 holds the floor and
		// the thorn, which brings a CollisionEffect.
		Assert.Equal(3, MapCreator.instance.tiles.Count);
		Assert.Equal(0, MapCreator.instance.tiles[0].transform.childCount);
		Assert.Equal(2, MapCreator.instance.tiles[1].transform.childCount);
		Assert.NotNull(MapCreator.instance.tiles[1].GetComponentInChildren<CollisionEffect>());
		TileInfo hidden = MapCreator.instance.tiles[2];
		Assert.Equal(HIDEBRICKSTYLE.V_3, hidden.hideBrickStyle);
		Assert.Equal(new Vector3(4f, 1.2f, 0f).ToString(), hidden.hideTransform.localPosition.ToString());
	}

	[Fact]
	public void IapButtonsLogTheirLine()
	{
		string output = Game.Run(Game.Title + "click OptionButton\nclick Shop/RemoveAds\nclick Shop/Restore\n");
		Assert.Contains("=========== + RemoveAds", output);
		Assert.Contains("=========== + RestoreMyPurchase", output);
	}
}
