/*
 * Returns the hide brick object that the assigned HideBrickDB holds for a style.
 */
using UnityEngine;

public class HideBrick : MonoBehaviour {

    public HideBrickDB hideBrickDB;

	public GameObject GetHideBrick(HIDEBRICKSTYLE hideBrickStyle)
    {
        return hideBrickDB.HideBrick(hideBrickStyle);
    }
}
