/*
 * Serializable pair of layer flags and tile style indices, -1 by default.
 */
using UnityEngine;

[System.Serializable]
public class TIleSaveInfo {

    public bool[] haveLayer = { false, false};
    public int[] tileStyle = { -1, -1};
}
