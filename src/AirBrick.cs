using UnityEngine;

/// <summary>
/// Air brick.
/// 일정 높이 밑으로 내려가면 충돌하지 않는다
/// </summary>
public class AirBrick : MonoBehaviour {

	private Collider2D coll2d = null;
	
	
	void Start () {
		coll2d = this.GetComponent<Collider2D>();
	}
	
	void Update () {
		// Solid only while the player is at most 0.22 below this brick; lower, it becomes a
		// trigger the player passes through.
		if(Player.instance.transform.position.y < this.transform.position.y - 0.22f)
			coll2d.isTrigger = true;
		else 
			coll2d.isTrigger = false;
	}
}
