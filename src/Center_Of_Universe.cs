using UnityEngine;

/// <summary>
/// Keeps this object at the ship's position every frame.
/// </summary>
public class Center_Of_Universe : MonoBehaviour {
    public Transform ship;
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        transform.position = ship.position;
    }
}
