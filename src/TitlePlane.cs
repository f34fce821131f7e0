/*
 * Lets the player swipe the title menu sideways between pages 1280 units wide, snapping to a page
 * when the finger lifts. A press records the starting pointer and menu positions. Holding drags
 * the menu within one page of where it started. Releasing picks a target page, moving at most one
 * page, and eases the menu there with iTween. Input is ignored while the new-game panel or message
 * box is open, or when the game is not in title mode. OnEnable refreshes the counters and shows
 * the land panel saved in RecordManager.setLandIdx.
 */
using UnityEngine;
using System.Collections;

public class TitlePlane : MonoBehaviour
{
    private int titlePage;
    public Transform titleMenu;
    private bool touchMove;
    private bool press;
    private Vector3 startPos = Vector3.zero;
    private Vector3 startInputPos = Vector3.zero;
    public float moveSpeed = 2f;
    public Camera uiCamera;
    private float firstTouchTime;
    public UILabel deadCount;
    public UILabel dashPoint;
    /// <summary>
    /// Page n sits at x = n * 1280, so x runs from 1280 (page 1) down to -6400 (page -5).
    /// </summary>
    private float scrollMaxX = 6400f;
    private float minX;
    private float maxX;
    public GameObject msgBoxPlane;
    public GameObject landHard, landNormal;
    public GameObject newGameObject;

    void OnEnable()
    {
        if (deadCount != null)
        {
            deadCount.text = RecordManager.instance.totalDeadCount + "";
        }

        if (dashPoint != null)
        {
            dashPoint.text = RecordManager.instance.dashPoint + "";
        }

        // Any other value leaves both land panels as they are.
        if (RecordManager.instance.setLandIdx == 0)
            ChangeToHard();
        else if (RecordManager.instance.setLandIdx == 1)
            ChangeToNormal();
    }

    public void ChangeToNormal()
    {
        landHard.SetActive(false);
        landNormal.SetActive(true);

        RecordManager.instance.setLandIdx = 1;
    }

    public void ChangeToHard()
    {
        landHard.SetActive(true);
        landNormal.SetActive(false);

        RecordManager.instance.setLandIdx = 0;
    }

    void Update()
    {
        if (newGameObject.activeSelf)
        {
            return;
        }

        if (PlayManager.instance.gameMode != GAME_MODE.TITLE)
        {
            return;
        }

        if (msgBoxPlane.activeSelf)
        {
            return;
        }
        if (!this.press)
        {
            // While idle on page 0, the menu is pinned at exactly x = 0.
            if (!Equals(this.titleMenu.localPosition.x, 0f) && this.titlePage == 0)
            {
                Vector3 localPosition = this.titleMenu.localPosition;
                localPosition.x = 0f;
                this.titleMenu.localPosition = localPosition;
            }
        }

        if (Input.GetButtonDown("Fire1"))
        {
            if (this.titlePage == 0)
            {
                // On page 0, a press that starts over a UI element never begins a drag.
                if (!UICamera.isOverUI)
                {
                    this.press = true;
                    this.startInputPos = Input.mousePosition;
                    this.startPos = this.titleMenu.localPosition;
                    this.firstTouchTime = Time.realtimeSinceStartup;
                    // The drag is limited to one page either side of the start and to the overall
                    // scroll range.
                    this.minX = this.startPos.x - 1280f;
                    this.maxX = this.startPos.x + 1280f;
                    this.minX = Mathf.Clamp(this.minX, -this.scrollMaxX, 1280f);
                    this.maxX = Mathf.Clamp(this.maxX, -this.scrollMaxX, 1280f);
                }
            }
            else
            {
                this.press = true;
                this.startInputPos = Input.mousePosition;
                this.startPos = this.titleMenu.localPosition;
                this.firstTouchTime = Time.realtimeSinceStartup;
                this.minX = this.startPos.x - 1280f;
                this.maxX = this.startPos.x + 1280f;
                this.minX = Mathf.Clamp(this.minX, -this.scrollMaxX, 1280f);
                this.maxX = Mathf.Clamp(this.maxX, -this.scrollMaxX, 1280f);
            }
        }

        if (Input.GetButton("Fire1") && this.press)
        {


            Vector3 drag = Input.mousePosition - this.startInputPos;
            drag.y = 0f;
            // Menu movement is the pointer's horizontal travel times moveSpeed, so a 100-pixel
            // drag moves the menu 200 units at the default of 2.
            Vector3 dragPosition = this.startPos + drag * this.moveSpeed;
            dragPosition.x = Mathf.Clamp(dragPosition.x, this.minX, this.maxX);
            this.titleMenu.localPosition = dragPosition;
        }

        if (Input.GetButtonUp("Fire1") && this.press)
        {
            this.press = false;
            bool isFlick = false;
            // A release within one second counts as a flick, whatever the distance.
            float touchTime = Time.realtimeSinceStartup - this.firstTouchTime;
            if (touchTime < 1f)
            {
                isFlick = true;
            }

            Vector3 targetPosition = this.titleMenu.localPosition;
            Vector3 swipe = Input.mousePosition - this.startInputPos;
            swipe.y = 0f;
            swipe.z = 0f;

            // With y and z zeroed, normalizing leaves swipe.x at -1, 1, or 0 for a tiny swipe.
            swipe.Normalize();
            // A release nudges the target Screen.width * 0.1171875 units in the swipe direction,
            // and a flick adds a whole page on top.
            float targetX = this.titleMenu.localPosition.x + swipe.x * (Screen.width * 0.1171875f);
            if (isFlick)
            {
                if (swipe.x < 0f)
                {
                    targetX -= 1280f;
                }
                else if (swipe.x > 0f)
                {
                    targetX += 1280f;
                }
                targetX = Mathf.Clamp(targetX, -this.scrollMaxX, 1280f);
            }
            // Example: on page -1 at x = -1280, a quick left swipe on a 1280-wide screen gives
            // -1280 - 150 - 1280 = -2710, which rounds to page -2.
            float page = Mathf.Round(targetX / 1280f);
            // Settling back on page 0 from page 0 moves the menu to page -1 instead.
            if (page == 0f && this.titlePage == 0)
            {
                targetPosition.x = -1280f;
                this.titlePage = -1;
            }
            else
            {
                // Limits the jump to one page: from page -1, a result of -3 becomes -2.
                int pageOffset = this.titlePage - (int)page;
                if (pageOffset > 1)
                {
                    page = this.titlePage - 1;
                }
                else if (pageOffset < -1)
                {
                    page = this.titlePage + 1;
                }
                targetPosition.x = page * 1280f;
                targetPosition.x = Mathf.Clamp(targetPosition.x, -this.scrollMaxX, 1280f);
                this.titlePage = (int)page;
            }
            // Stops any running snap so the new tween replaces it.
            iTween.StopByName("MOVETITLE");
            Hashtable args = new Hashtable();
            args.Add("name", "MOVETITLE");
            args.Add("position", targetPosition);
            args.Add("islocal", true);
            args.Add("time", 0.4f);
            args.Add("easetype", iTween.EaseType.easeOutExpo);
            iTween.MoveTo(titleMenu.gameObject, args);
        }
    }
}
