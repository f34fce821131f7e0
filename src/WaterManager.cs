using UnityEngine;

/// <summary>
/// Only land1Stages is used; the current land does not change which array is picked.
/// </summary>
public class WaterManager : MonoBehaviour {

    public GameObject[] land1Stages;

    public GameObject[] land2Stages;


    void Start ()
    {
        Init();
	}

    void Init()
    {
        for (int i = 0; i < land1Stages.Length; i++)
        {
            land1Stages[i].SetActive(false);
        }
    }

    public void InitPositionForWater()
    {
        var currentstage = RecordManager.instance.currentStage;

       for(int i = 0 ; i < land1Stages.Length;i ++)
        {
            land1Stages[i].SetActive(false);
        }

        // Throws if currentStage is beyond the number of land1Stages entries.
        land1Stages[currentstage].SetActive(true);
    }
}
