/*
 * Keeps the player's progress for two lands of stages, plus death totals, dash points and a few
 * flags, and stores all of it through ObscuredPrefs. Awake publishes the single instance and loads
 * everything, including a one-time conversion for saves that predate the version flag. During
 * play, SetPlayInfo updates the record for the stage picked by currentLand and currentStage, and
 * unlocks the next stage on a clear. Stage records change only in memory until SaveDatas writes
 * them back. Dash points are the exception, because every change to them goes straight to the
 * prefs.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.Common;
using CodeStage.AntiCheat.ObscuredTypes;

public class RecordManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it stays null until this component has woken.
    /// </summary>
    private static RecordManager _instance;

    public static RecordManager instance {
        get {
            return _instance;
        }
    }

    /// <summary>
    /// SaveDatas rebuilds this as the sum of every stage's playDeadCount rather than adding to it.
    /// </summary>
    public ObscuredInt totalDeadCount = 0;

    /// <summary>
    /// Key 0 or 1 is the land index, and each list holds one StageInfo per stage, indexed by stage.
    /// </summary>
    private Dictionary<int, List<StageInfo>> stagePercentage = new Dictionary<int, List<StageInfo>>();

    public bool writeReview;

    public ObscuredInt _dashPoint = 0;

    [Space(10)]
    public ObscuredInt reviewRewardDashPoint = 100;

    public ObscuredInt movieAdsRewardDashPoint = 100;

    public ObscuredBool clickNewGameBlickyRaider = false;

    public ObscuredBool clickNewGameTheLock = false;


    public int setLandIdx;
    public int currentLand;
    public int currentStage;

    public int lastJumpCount;
    public int lastPercentage;

    private bool version1_4update;

    /// <summary>
    /// The setter saves on every assignment, so the increments and += 100 rewards below persist
    /// without calling SaveDatas.
    /// </summary>
    public int dashPoint { 
        get {
            return _dashPoint;
        }

        set {
            _dashPoint = value;
            ObscuredPrefs.SetInt("dashPoint", _dashPoint);
        }
    }


    void Awake()
    {
        _instance = this;

        LoadDatas();
    }

    void LoadDatas()
    {
        clickNewGameBlickyRaider = ObscuredPrefs.GetBool("clickNewGameBlickyRaider", false);
        clickNewGameTheLock = ObscuredPrefs.GetBool("clickNewGameTheLock", false);

        // Only SaveDatas writes StageCount, so a stored value of 0 means nothing has been saved
        // yet.
        bool isFirstExecute = ObscuredPrefs.GetInt("StageCount", 0) == 0 ? true : false;

        var count = ObscuredPrefs.GetInt("StageCount", 21);

        for(int i = 0 ; i < 2 ; i ++) 
        {
            stagePercentage[i] = new List<StageInfo>();

            for(int j = 0 ; j < count ; j ++)
            {
                StageInfo info = new StageInfo();
                // Keys look like "0-3lock", and because the default is true, stages with no saved
                // data start locked.
                info.lockState = ObscuredPrefs.GetBool(i + "-" + j  + "lock" , true);
                info.percentage = ObscuredPrefs.GetInt(i + "-" + j + "per" , 0);
                info.lastXPos = ObscuredPrefs.GetInt(i + "-" + j + "lastXPos" , 0);
                info.playDeadCount = ObscuredPrefs.GetInt(i + "-" + j + "dead" , 0);
                info.playCount = ObscuredPrefs.GetInt(i + "-" + j + "playC" , 0);
                info.playJumpCount = ObscuredPrefs.GetInt(i + "-" + j + "playJump" , 0);
                info.playTotalTime = ObscuredPrefs.GetFloat(i + "-" + j + "pTotal" , 0);
                info.playCountFirstClear = ObscuredPrefs.GetInt(i + "-" + j + "CountFirst" , 0);
                info.showTutorial = ObscuredPrefs.GetBool(i + "-" + j + "Tutorial", false);

                // The first stage of each land is always unlocked, whatever was stored.
                if(j < 1)
                {
                    info.lockState = false;
                }

                stagePercentage[i].Add(info);
            }
        }

        // This and _dashPoint must load before Version1_4Process, which copies the death total
        // into dash points.
        totalDeadCount = ObscuredPrefs.GetInt("total_dead", 0);

        writeReview = ObscuredPrefs.GetBool("writeReview", false);

        _dashPoint = ObscuredPrefs.GetInt("dashPoint" , 0);

        Version1_4Process(isFirstExecute);

        // Read after the migration, so the 0 it stores is picked up in this same load.
        setLandIdx = ObscuredPrefs.GetInt("setLandIdx" , 1);
    }

    /// <summary>
    /// Converts a pre-flag save once by turning deaths into dash points, unlocking the first six
    /// stages of land 0 and selecting land 0. The flag is set even on a first run, so fresh
    /// installs never convert.
    /// </summary>
    void Version1_4Process(bool isFirstExecute)
    {
        if(isFirstExecute == false)
        {
            version1_4update = ObscuredPrefs.GetBool("version1_4update" , false);

            if(version1_4update == false)
            {
                dashPoint = totalDeadCount;
                for(int i = 0 ; i < 6 ; i ++)
                {
                    var info = GetStageInfo(0 , i);
                    info.lockState = false;
                }

                ObscuredPrefs.SetInt("setLandIdx", 0);

                SaveDatas();
            }
        }

        ObscuredPrefs.SetBool("version1_4update", true);
    }

    public void SaveDatas()
    {
        ObscuredPrefs.SetInt("StageCount", 21);
        // This local hides the field. It sums deaths across all 42 records, so stages with 3 and 5
        // deaths give 8, and the total is then copied to the field.
        var totalDeadCount = 0;

        for(int i = 0 ; i < 2 ; i ++) 
        {
            // Fixed at 21, matching the StageCount saved above.
            for(int j = 0 ; j < 21 ; j ++)
            {
                StageInfo info = stagePercentage[i][j];
                ObscuredPrefs.SetBool(i + "-" + j + "lock" , info.lockState);
                ObscuredPrefs.SetInt(i + "-" + j + "per" , info.percentage);
                ObscuredPrefs.SetInt(i + "-" + j + "lastXPos" , info.lastXPos);
                ObscuredPrefs.SetInt(i + "-" + j + "dead" , info.playDeadCount);
                ObscuredPrefs.SetInt(i + "-" + j + "playC" , info.playCount);
                ObscuredPrefs.SetInt(i + "-" + j + "playJump" , info.playJumpCount);
                ObscuredPrefs.SetFloat(i + "-" + j + "pTotal" , info.playTotalTime);
                ObscuredPrefs.SetInt(i + "-" + j + "CountFirst" , info.playCountFirstClear);
                ObscuredPrefs.SetBool(i + "-" + j + "Tutorial", info.showTutorial);
                totalDeadCount += info.playDeadCount;
            }
        }

        this.totalDeadCount = totalDeadCount;
        ObscuredPrefs.SetInt("total_dead" , this.totalDeadCount);

        ObscuredPrefs.SetBool("writeReview", writeReview);

        ObscuredPrefs.SetInt("setLandIdx" , setLandIdx);

        ObscuredPrefs.SetInt("dashPoint" , _dashPoint);
    }

    public StageInfo GetStageInfo(int land , int stageIdx)
    {
        return stagePercentage[land][stageIdx];
    }

    public void SetPlayInfo(float lastX , int jumpCount , bool clear)
    {
        // Example: lastX = -45.7 gives lastPosX = 45.7 + 4.3 = 50.
        var lastPosX = Mathf.Abs(lastX) + 4.3f;

        var stageInfo = GetCurrentStageInfo();

        // With a map length of 200, 50 / 200 * 100 = 25 percent. A non-clear caps at 99, so only a
        // clear records 100.
        int per = (int)((lastPosX / MapCreator.instance.lastPosX) * 100);

        if(per > 99)
        {
            per = 99;
        }
        
        if(clear)
        {
            per = 100;
            
            // Null after the last stage, so clearing it unlocks nothing.
            StageInfo nextInfo = GetNextStageInfo();
            if(nextInfo != null)
            {
                nextInfo.lockState = false;
            }
        }

        // Percentage and lastXPos keep the best run and never go down.
        if(per > stageInfo.percentage)
        {
            stageInfo.percentage = per;
        }

        if((int)lastPosX > stageInfo.lastXPos)
        {
            stageInfo.lastXPos = (int)lastPosX;
        }

        // These changes stay in memory until SaveDatas runs.
        stageInfo.playCount ++;
        dashPoint ++;

        stageInfo.playJumpCount += jumpCount;

        lastJumpCount = jumpCount;

        lastPercentage = per;
    }

    public StageInfo GetCurrentStageInfo()
    {
        return stagePercentage[currentLand][currentStage];
    }

    public StageInfo GetNextStageInfo()
    {
        var nextStage = currentStage + 1;
        if(stagePercentage[currentLand].Count > nextStage)
        {
            return stagePercentage[currentLand][nextStage];
        }

        return null;
    }

    public bool IsShowTutorialOnStage()
    {
        var info = GetCurrentStageInfo();

        return info.showTutorial;
    }

    public void ShowTutorialOnStage()
    {
        var info = GetCurrentStageInfo();
        info.showTutorial = true;
    }

    public void SaveOpenNewGameBlickyRaier()
    {
        clickNewGameBlickyRaider = true;
        ObscuredPrefs.SetBool("clickNewGameBlickyRaider", true);

        // Adds 100 on every call, because the flag isn't checked here.
        dashPoint += 100;
    }

    public void SaveOpenNewGameTheLock()
    {
        clickNewGameTheLock = true;
        ObscuredPrefs.SetBool("clickNewGameTheLock", true);

        dashPoint += 100;
    }
}
