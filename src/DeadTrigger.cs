/*
 * Kills any Player entering this trigger.
 */
using UnityEngine;

public class DeadTrigger : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		other.GetComponent<Player>().Dead();
	}
	
}
