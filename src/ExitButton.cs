/*
 * Defines a component whose Start and Update callbacks run no code.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
    void Start() {
    }
    void Update() {
    }
}
