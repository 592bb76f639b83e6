using UnityEngine;

public class Laser_Movement : MonoBehaviour {
    Vector3 Start_Location;
    // Start is called before the first frame update
    void Start() {
        // Recorded once so travel distance is measured from the spawn point.
        Start_Location = transform.position;
    }

    // Update is called once per frame
    void Update() {
        transform.position += transform.forward * Time.deltaTime * 500.45f;
        // Removed after 200 units, about 0.4 seconds at this speed.
        if ((transform.position - Start_Location).magnitude > 200) {
            Destroy(gameObject);
        }
    }
}
