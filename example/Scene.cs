// The scene, its scripts' fields set as Unity's inspector would.
using UnityEngine;

/// <summary>
/// Builds the world the scripts run in, with the fields left public or protected so that a subclass
/// can place objects and send messages directly.
/// </summary>
public class Scene {
    public GameObject player, gimble, ship, cockpit, centre, coin, enemy;
    public GameObject[] flames;
    protected Collider hull;
    /// <summary>
    /// Whether the enemy was under 100 units from the player after the last frame, so that trigger
    /// messages go out only when this changes.
    /// </summary>
    bool near;

    public Scene() {
        // The scene list and the clock are static, so each new Scene empties them first; otherwise
        // objects from an earlier Scene would keep updating.
        Engine.scene.Clear();
        Time.time = 0;
        hull = (player = new()).AddComponent<Collider>();
        var astroid = player.AddComponent<AstroidScript>();
        astroid.gimble = gimble = Child(player);
        astroid.ship = (ship = Child(gimble)).transform;
        (astroid.Cockpit = cockpit = Child(gimble)).SetActive(false);
        var fire = ship.AddComponent<Fire_Animate>();
        flames = [fire.Flame_1 = Child(ship), fire.Flame_2 = Child(ship), fire.Flame_3 = Child(ship)];
        foreach (var flame in flames[1..]) flame.SetActive(false);
        (astroid.Gun_Location = Child(ship).transform).localPosition = new(0, 0, 5);
        (astroid.Lazers = new()).AddComponent<Laser_Movement>();
        Engine.scene.Remove(astroid.Lazers); // a prefab, not in play
        (centre = new()).AddComponent<Center_Of_Universe>().ship = player.transform;
        (coin = Child(new())).AddComponent<SPIN_COIN>();
        (enemy = new()).transform.position = new(0, 0, 150);
        enemy.AddComponent<Blue_Ship>();
        enemy.AddComponent<Ai_Script>().playerpos = player.transform;
    }

    /// <summary>
    /// Creating the object already adds it to Engine.scene, and the initializer then hangs it under
    /// the parent's transform.
    /// </summary>
    static GameObject Child(GameObject parent) => new() { transform = { parent = parent.transform } };

    // Plays a line of input ("60 Space": frames and keys held) and tells the state.
    public string Play(string line) {
        // Numbers set the frame count, with the last one winning and 1 as the default, and a count
        // of 0 runs no frame. Names add held keys, matched case-sensitively. Any other word
        // rejects the whole line before a frame runs.
        int frames = 1;
        List<KeyCode> keys = [];
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            if (int.TryParse(word, out var count)) frames = count;
            else if (Enum.TryParse(word, out KeyCode key)) keys.Add(key);
            else return $"not a frame count or key: {word}";
        while (frames-- > 0) {
            Engine.Frame(keys);
            bool inside = (enemy.transform.position - player.transform.position).Length() < 100;
            if (inside != near) enemy.SendMessage((near = inside) ? "OnTriggerEnter" : "OnTriggerExit", hull);
        }
        // Frame counts a key as pressed only if it was not held the frame before, so clearing here
        // makes a key that repeats on the next line, as in two lines of "1 F", count as pressed
        // again.
        Input.held.Clear();
        // Lasers are the objects whose only component is a Laser_Movement, and flame lists the
        // 1-based numbers of the lit flames.
        return $"t={Time.time:F2} ship={player.transform.position:F1} heading={gimble.transform.forward:F1}"
            + $" bank={ship.transform.localEulerAngles.Z:F1} view={(ship.activeSelf ? "ship" : "")}{(cockpit.activeSelf ? "cockpit" : "")}"
            + $" lasers=[{string.Join(" ", Engine.scene.Where(g => g.components is [Laser_Movement]).Select(g => $"{g.transform.position:F1}"))}]"
            + $" enemy={enemy.transform.position:F1}"
            + $" centre={centre.transform.position:F1} coin={coin.transform.localPosition.Y:F2}"
            + $" flame={string.Concat(flames.Select((flame, i) => flame.activeSelf ? $"{i + 1}" : ""))}";
    }
}
