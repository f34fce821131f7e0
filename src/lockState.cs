/*
 * Slides a stage's lock cover between y = 0 and y = 720 with iTween, showing the low menu beneath
 * it. It also opens the unlock dialog for its stage.
 */
using UnityEngine;
using System.Collections;

public class lockState : MonoBehaviour {

    private int landIdx = -1;
    int stageIdx = -1;

    public GameObject lowMenu;
    public MessageBox msgBox;

    void Start()
    {
        StageUI stageUI = GetComponentInParent<StageUI>();

        // Copies the stage index from the parent StageUI once, at start.
        stageIdx = stageUI.stageIdx;

        HideLowMenu();
    }

    public void MoveDown()
    {
        lowMenu.SetActive(true);

        transform.localPosition = new Vector3(0, 0, 0);

        Hashtable args = new Hashtable();
        args.Add("position", new Vector3(0, 720, 0));
        args.Add("islocal", true);
        args.Add("time", 0.4f);
        args.Add("easetype", iTween.EaseType.easeInOutQuart);
        iTween.MoveTo(transform.gameObject, args);
    }

    public void MoveUp()
    {
        transform.localPosition = new Vector3(0, 720, 0);

        Hashtable args = new Hashtable();
        args.Add("position", new Vector3(0, 0, 0));
        args.Add("islocal", true);
        args.Add("time", 0.4f);
        args.Add("easetype", iTween.EaseType.easeInOutQuart);
        // The low menu is hidden only after the cover has finished sliding back.
        args.Add("oncomplete", "HideLowMenu");
        iTween.MoveTo(transform.gameObject, args);
    }

    void HideLowMenu()
    {
        lowMenu.SetActive(false);
    }

    public void ShowUnlockWindow()
    {
        // The land comes from the land selected on the title screen, and the stage from the parent
        // StageUI.
        msgBox.ShowUnlockWindow(RecordManager.instance.setLandIdx, stageIdx);
        SoundManager.instance.PlayButtonOK();
    }
}
