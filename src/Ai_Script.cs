using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts chasing the player on trigger enter, stops on trigger exit; any collider entering or
/// leaving counts.
/// </summary>
public class Ai_Script : MonoBehaviour {
    public Transform playerpos;
    Coroutine Chase;
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    void OnTriggerEnter(Collider other) {
        if (Chase != null) StopCoroutine(Chase);
        Chase = StartCoroutine(Ai());
    }
    void OnTriggerExit(Collider other) {
        StopCoroutine(Chase);
    }
    IEnumerator Ai() {
        while (true) {
            transform.LookAt(playerpos, Vector3.up);

            // Moves 50 units per second toward the player, frame-rate independent.
            transform.position += transform.forward * Time.deltaTime * 50f;
            yield return null;
        }
    }
}
