/*
 * Checks single rules and branches. Some tests run only the title to build the scene and then call
 * RecordManager, MenuManager or BoxColliderDB methods directly. Others play a script that isolates
 * one case, such as an ad that never loaded, an app-status reply that does not match, or a link
 * picture that is missing. Tests that change process-wide values, such as environment variables or
 * Application.internetReachability, restore them in finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the features rest on.</summary>
public class RuleTests
{
	[Fact]
	public void PlayInfoCapsShortOfTheGoalKeepsTheBestAndPaysAPointAnAttempt()
	{
		Game.Run(Game.Title);
		RecordManager record = RecordManager.instance;
		record.currentLand = 1;
		record.currentStage = 0;
		MapCreator.instance.lastPosX = 100f;
		// With lastPosX 100, -10.7 gives 15%, which matches (4.3 + 10.7) / 100 with the player's
		// fixed x of 4.3; -200 would give over 200% but is held at 99 short of a clear, and its
		// 204.3 stays as lastXPos.
		record.SetPlayInfo(-200f, 3, false);
		Assert.Equal(99, (int)record.GetCurrentStageInfo().percentage);
		record.SetPlayInfo(-10.7f, 1, false);
		Assert.Equal(15, record.lastPercentage);
		Assert.Equal(99, (int)record.GetCurrentStageInfo().percentage);
		Assert.Equal(204, (int)record.GetCurrentStageInfo().lastXPos);
		Assert.True(record.GetStageInfo(1, 1).lockState);
		record.SetPlayInfo(-50f, 2, true);
		Assert.Equal(100, (int)record.GetCurrentStageInfo().percentage);
		Assert.False(record.GetStageInfo(1, 1).lockState);
		// Each call pays one point, clear or not, and adds its jumps: 3 + 1 + 2 = 6 over 3 plays.
		Assert.Equal(3, record.dashPoint);
		Assert.Equal(3, (int)record.GetCurrentStageInfo().playCount);
		Assert.Equal(6, (int)record.GetCurrentStageInfo().playJumpCount);

		record.currentStage = 20;
		// Index 20 is the last of 21 stages, so clearing it has no next stage to give.
		record.SetPlayInfo(-50f, 0, true);
		Assert.Null(record.GetNextStageInfo());
	}

	[Fact]
	public void FallingIntoThePitKillsShortOfTheGoal()
	{
		string prefs = Game.NewPrefs("StageCount=21 version1_4update=True " + "1-1lock=False");
		// Stage1's pit kills the player just short of the goal, so the best is 99% and a death is
		// saved.
		string shown = Game.Last(Game.Run(Game.Title + "click Stage1/Play\nwait 2.08\ntap\nwait 2\ntap\nwait 5\nshow\n", prefs));
		Assert.Contains("Percent: 99%", shown);
		Assert.Contains("1-1dead=1", File.ReadAllText(prefs));
	}

	[Fact]
	public void AFloorAboveTheRunIsJumpedThroughFromBelowAndStoodOn()
	{
		string map = Path.Combine(AppContext.BaseDirectory, "Resources", "Maps", "OneWay.bytes");
		string edit = "";
		for (int x = 3; x <= 15; x++) edit += "place " + x + " 2.5 BG BRICK_FLOOR_C\n";
		// A floor at height 2.5 spans x 3 to 15; splitting on the player's fixed x puts each
		// show's y at the start of a part.
		string[] shows = Game.Run(Game.Stage0 + edit + "save " + map + "\nload OneWay\nwait 0.3\ntap\nwait 0.6\nshow\nwait 0.9\nshow\n").Split("player: (4.30, ");
		File.Delete(map);
		// 0.6 s after the tap the player is above the floor, having passed up through it, and 0.9
		// s later rests at 2.70 on top of it.
		Assert.True(float.Parse(shows[1].Substring(0, 4), CultureInfo.InvariantCulture) > 3.4f);
		Assert.StartsWith("2.70", shows[2]);
	}

	[Fact]
	public void ColliderTableGivesKillBoxesTriggersAndNoneForUnlistedStyles()
	{
		Assert.Equal(new float[] { -0.1f, 0.05f, 1.2f, 1.1f }, BoxColliderDB.GetBoxColliderDB(TILELAYER.OBSTACLE, (int)TILESTYLE.BRICK_THORN));
		Assert.Equal(100f, BoxColliderDB.GetBoxColliderDB(TILELAYER.OBSTACLE, (int)TILESTYLE.BRICK_HIDEBRICK_L)[3]);
		Assert.Null(BoxColliderDB.GetBoxColliderDB(TILELAYER.OBSTACLE, (int)TILESTYLE.BRICK_INFINITEJUMP_GAURD));
		Assert.Null(BoxColliderDB.GetBoxColliderDB(TILELAYER.BG, (int)TILESTYLE.BRICK_SHADOW_WALL_C));
		// Writing into a returned array leaves the table's 0.2 unchanged, so each call returns a
		// copy.
		BoxColliderDB.GetBoxColliderDB(TILELAYER.BG, 0)[3] = 9f;
		Assert.Equal(0.2f, BoxColliderDB.GetBoxColliderDB(TILELAYER.BG, 0)[3]);
	}

	[Fact]
	public void DeadMenuPadsOneDigitPercentages()
	{
		Game.Run(Game.Title);
		RecordManager.instance.lastPercentage = 7;
		MenuManager.instance.ShowDeadMenu();
		// 7 is shown as "07%".
		Assert.Equal("07%", Game.Find<DeadMenu>().deadPercent.text);
	}

	[Fact]
	public void EachSwipeTurnsOnePageAtMost()
	{
		// A 1200-pixel drag still turns only one page, to -2560, and a rightward drag from 300 to
		// 900 brings the menu back to 0.
		Game.Run(Game.Title + "swipe 900 300\nwait 0.5\nswipe 1200 0\nwait 0.5\n");
		Assert.Equal(-2560f, Game.Find<TitlePlane>().titleMenu.localPosition.x);
		Game.Run(Game.Title + "swipe 900 300\nwait 0.5\nswipe 300 900\nwait 0.5\n");
		Assert.Equal(0f, Game.Find<TitlePlane>().titleMenu.localPosition.x);

		const string tutorial = Game.Title + "click OptionButton\nclick Option/TutorialButton\nwait 0.5\n";
		Game.Run(tutorial + "swipe 1200 0\nwait 0.5\n");
		OptionPanel pages = Game.Find<OptionPanel>();
		Assert.Equal(-1280f, pages.optionMain.localPosition.x);
		Assert.Equal(-32f, pages.optionSelectIcon.localPosition.x);
		// The tutorial stops after three page turns at -3840, however many more swipes follow.
		Game.Run(tutorial + "swipe 900 300\nwait 0.5\nswipe 900 300\nwait 0.5\nswipe 900 300\nwait 0.5\nswipe 900 300\nwait 0.5\n");
		Assert.Equal(-3840f, Game.Find<OptionPanel>().optionMain.localPosition.x);
	}

	[Fact]
	public void MusicAndEffectsComeBackWhenSwitchedOn()
	{
		// Switching music and effects off and back on again restores both.
		string output = Game.Run(Game.Title + "click OptionButton\nclick Option/Music OnOff\nclick Option/Music OnOff\n"
			+ "click Option/Effects OnOff\nclick Option/Effects OnOff\nshow\nclick Option/Music Press\n");
		Assert.Contains("music: TITLE (playing)", output);
		Assert.Contains("sound: CLICK_DOWN", output.Substring(output.IndexOf("mode: ")));
	}

	[Fact]
	public void OffersNoAdThatHasNotLoaded()
	{
		// With no network no ad loads, so a death after the long wait offers neither the
		// interstitial nor the movie and shows the plain dead menu.
		Application.internetReachability = NetworkReachability.NotReachable;
		try
		{
			string output = Game.Run("wait 181\n" + Game.Stage0.Substring(9) + "wait 3\nshow\n", Game.NewPrefs("StageCount=21 version1_4update=True clickNewGameTheLock=True"));
			Assert.DoesNotContain("interstitial shown", output);
			Assert.DoesNotContain("window: Movie", output);
			Assert.Contains("Percent: 28%", output);
		}
		finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
	}

	[Fact]
	public void AppStatusQuitsOnKeyZeroOnly()
	{
		// Only "key:0" quits; another value under the same key, or 0 under another key, does not,
		// even after a focus change.
		foreach (string status in new string[] { "key:1", "off:0" })
		{
			string file = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(file, status);
			Environment.SetEnvironmentVariable("APP_STATUS_URL", new Uri(file).AbsoluteUri);
			try { Assert.DoesNotContain("Application.Quit", Game.Run(Game.Title + "focus off\nwait 0.1\n")); }
			finally { Environment.SetEnvironmentVariable("APP_STATUS_URL", null); }
		}
	}

	[Fact]
	public void NewGameLinkStaysHiddenWithoutItsPicture()
	{
		// When the link's picture cannot be loaded, the link window never opens.
		Environment.SetEnvironmentVariable("NEW_GAME_LINK_URL", "file:///nowhere/link.png");
		try { Assert.DoesNotContain("window: NewGameLink", Game.Run("wait 4.2\nshow\n")); }
		finally { Environment.SetEnvironmentVariable("NEW_GAME_LINK_URL", null); }
	}
}
