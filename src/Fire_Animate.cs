/*
 * Cycles three flame objects every 0.23 seconds while enabled, showing the first, then the second,
 * then the third, then the first again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire_Animate : MonoBehaviour {
    public GameObject Flame_1;
    public GameObject Flame_2;
    public GameObject Flame_3;
    void OnEnable() {
        StartCoroutine(cycle());
    }
    void OnDisable() {
        // Ending the loop here keeps re-enabling from running a second cycle alongside the first.
        StopAllCoroutines();
    }
    IEnumerator cycle() {
        while (true) {
            yield return new WaitForSeconds(.23f);
            Flame_1.SetActive(false);
            Flame_2.SetActive(true);
            yield return new WaitForSeconds(.23f);
            Flame_2.SetActive(false);
            Flame_3.SetActive(true);
            yield return new WaitForSeconds(.23f);
            Flame_3.SetActive(false);
            Flame_1.SetActive(true);
        }
    }
}
