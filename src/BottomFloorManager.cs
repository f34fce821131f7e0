/*
 * Creates one copy of the bottomFloor prefab at Start and places it at the world origin;
 * InitPositionForBottomFloor can move it back there later.
 */
using UnityEngine;

/// <summary>
/// Bottom floor manager.
/// </summary>
public class BottomFloorManager : MonoBehaviour 
{
	public GameObject bottomFloor;
	private GameObject spawnObj;
	
	void Start ()
	{
		Init();
	}
	
	public void InitPositionForBottomFloor()
	{
		spawnObj.transform.position = Vector3.zero;
	}
	
	private void Init()
	{
		spawnObj = Instantiate(bottomFloor);
		InitPositionForBottomFloor();
	}
}
