/*
 * Maps each hide brick style to the prefab at its enum value's index.
 */
using UnityEngine;

public class HideBrickDB : MonoBehaviour
{
    public GameObject[] hideBrickDB;

    public GameObject HideBrick(HIDEBRICKSTYLE style)
    {
        return hideBrickDB[(int)style];
    }
}
