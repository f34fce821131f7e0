/*
 * Sends Google Analytics events for achievements, upgrades and hires, timings and screen views
 * through a single instance set in Awake.
 */
using UnityEngine;

public class GoogleAnalysticsManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so other scripts can call it from Start onward.
	/// </summary>
	public static GoogleAnalysticsManager instance{get;private set;}
	void Awake(){
		instance = this;
	}

	void Start () {
		GoogleAnalytics.StartTracking();
		// Tracking starts first so the "Game Start" screen hit can be sent.
		LogCurrentScene ("Game Start");
	}
	
	void OnApplicationQuit () {
	}

	public void LogUnlockAchievement(string achievementName){
		GoogleAnalytics.Client.SendEventHit("Achievement", "Unlocked", 
		                                    achievementName, 1, false);
	}

	public void LogWeaponUpgrade(string upgradeName, int upgradeValue){
		GoogleAnalytics.Client.SendEventHit("Weapon", "Upgrade", 
		                                    upgradeName, upgradeValue, false);
	}

	public void LogHireHero(string heroName){
		GoogleAnalytics.Client.SendEventHit("Hire Hero", "Hire", 
		                                    heroName, 1, false);
	}

	/// <summary>
	/// Hire and upgrade timings share the category "Hire Hero " plus the hero name and differ only
	/// in their variable name.
	/// </summary>
	public void LogGetHeroTiming(int playTime, string heroName){
		GoogleAnalytics.Client.SendUserTimingHit("Hire Hero " + heroName, "hire", playTime, heroName);
	}

	public void LogUpgradeHeroTiming(int upgradeLevel ,int playTime, string heroName){
		GoogleAnalytics.Client.SendUserTimingHit("Hire Hero " + heroName, "Upgrade_"+upgradeLevel, playTime, heroName);
	}

	public void LogCurrentScene(string sceneName){
		GoogleAnalytics.Client.SendScreenHit (sceneName);
	}
}
