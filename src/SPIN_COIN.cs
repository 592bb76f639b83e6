using UnityEngine;

public class SPIN_COIN : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        transform.Rotate(Vector3.up);
        // Bobs between -1 and 1 around the parent, one cycle about every 1.57 seconds.
        transform.localPosition = Vector3.up * Mathf.Cos(Time.time / .25f);
    }
}
