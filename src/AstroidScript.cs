/*
 * Flies the ship each frame from keys: Space sets thrust along the gimbal's forward axis, the
 * Horizontal and Vertical axes yaw this body and pitch the gimbal, A and D tilt only the ship
 * model, 1 and 3 swap it with the cockpit, and F spawns a laser at the gun.
 */
using UnityEngine;

public class AstroidScript : MonoBehaviour {
    public GameObject gimble;
    public Transform ship;
    float bank;
    public GameObject Cockpit;
    public GameObject Lazers;
    public Transform Gun_Location;
    // Start is called before the first frame update
    float current_speed = 0;
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKey(KeyCode.Space)) {
            current_speed = .5f;
        } else {
            // Decays per frame, not per second: a speed of 0.5 halves in about 69 frames.
            current_speed *= .99f;
        }
        transform.position += gimble.transform.forward * current_speed;
        transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * .625f);
        gimble.transform.Rotate(Vector3.right * Input.GetAxis("Vertical") * .625f);
        if (Input.GetKey(KeyCode.A)) {
            bank += 7;
        } else if (Input.GetKey(KeyCode.D)) {
            bank -= 7;
        }
        // Holding A settles where bank = (bank + 7) / 1.25, at 28 degrees; once released, the tilt
        // eases back to 0.
        bank /= 1.25f;
        ship.localEulerAngles = new Vector3(0, 0, bank);
        if (Input.GetKeyDown(KeyCode.Alpha1)) {
            ship.gameObject.SetActive(false);
            Cockpit.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3)) {
            ship.gameObject.SetActive(true);
            Cockpit.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.F)) {

            GameObject l = Instantiate(Lazers);
            l.transform.position = Gun_Location.position;
            l.transform.rotation = Gun_Location.rotation;
        }
        if (transform.position.magnitude > 400) {
            Debug.Log("too far");
            transform.LookAt(Vector3.zero);
        }
    }
}
