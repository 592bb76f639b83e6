// Stand-in for the Unity engine, on no machine here: what src/ calls, and the host's frame loop.
global using Vector3 = System.Numerics.Vector3;
using System.Collections;
using System.Numerics;
using System.Reflection;

namespace UnityEngine;

public static class Vectors {
    extension(Vector3 v) {
        public static Vector3 up => Vector3.UnitY;
        public static Vector3 right => Vector3.UnitX;
        public static Vector3 zero => Vector3.Zero;
        public float magnitude => v.Length();
    }
}

/// <summary>
/// Unity measures deltaTime each frame, but here every frame advances time by a fixed sixtieth of a
/// second.
/// </summary>
public static class Time { public static float time, deltaTime = 1 / 60f; }

public static class Mathf { public static float Cos(float f) => MathF.Cos(f); }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public enum KeyCode { Space, A, D, W, S, F, Alpha1, Alpha3, UpArrow, DownArrow, LeftArrow, RightArrow }

public static class Input {
    public static HashSet<KeyCode> held = [], down = [];
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    /// <summary>
    /// Unlike Unity's smoothed axes, this gives exactly -1, 0 or 1 from the keys held this frame.
    /// </summary>
    public static float GetAxis(string axis) => axis == "Horizontal"
        ? Held(KeyCode.RightArrow, KeyCode.D) - Held(KeyCode.LeftArrow, KeyCode.A)
        : Held(KeyCode.UpArrow, KeyCode.W) - Held(KeyCode.DownArrow, KeyCode.S);
    static int Held(KeyCode a, KeyCode b) => GetKey(a) || GetKey(b) ? 1 : 0;
}

public class Transform {
    public Transform parent;
    public GameObject gameObject;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Identity;
    Quaternion Turn => parent?.rotation ?? Quaternion.Identity;
    public Quaternion rotation {
        get => Turn * localRotation;
        set => localRotation = Quaternion.Inverse(Turn) * value;
    }
    public Vector3 position {
        get => (parent?.position ?? default) + Vector3.Transform(localPosition, Turn);
        set => localPosition = Vector3.Transform(value - (parent?.position ?? default), Quaternion.Inverse(Turn));
    }
    public Vector3 localEulerAngles { get; set { field = value; localRotation = Euler(value); } }
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
    public void Rotate(Vector3 eulers) => localRotation *= Euler(eulers);
    public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
    public void LookAt(Vector3 target, Vector3? worldUp = null) =>
        rotation = Quaternion.CreateFromRotationMatrix(Matrix4x4.CreateWorld(default, position - target, worldUp ?? Vector3.UnitY));
    static Quaternion Euler(Vector3 degrees) {
        degrees *= MathF.PI / 180;
        return Quaternion.CreateFromYawPitchRoll(degrees.Y, degrees.X, degrees.Z);
    }
}

public class GameObject {
    public Transform transform = new();
    public List<Component> components = [];
    public bool activeSelf = true;
    public GameObject() {
        transform.gameObject = this;
        Engine.scene.Add(this);
    }
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    internal Component Add(Component component) {
        component.gameObject = this;
        components.Add(component);
        if (activeSelf) component.Call("OnEnable");
        return component;
    }
    public void SetActive(bool value) {
        if (activeSelf != value) SendMessage((activeSelf = value) ? "OnEnable" : "OnDisable");
    }
    public void SendMessage(string name, params object[] args) {
        foreach (var component in components) component.Call(name, args);
    }
}

public class Component {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    internal bool started;
    /// <summary>
    /// Unlike Unity, the copy gets only shallow copies of the components, with a new transform at
    /// the origin and no children.
    /// </summary>
    public static GameObject Instantiate(GameObject original) {
        var copy = new GameObject();
        foreach (var component in original.components) copy.Add((Component)component.MemberwiseClone());
        return copy;
    }
    /// <summary>
    /// Unity defers destruction to the end of the frame, but this removes the object at once.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
    internal void Call(string name, params object[] args) =>
        GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Collider : Component { }

public class Coroutine(IEnumerator routine) {
    // False once the routine has ended.
    internal bool Step() => routine.Current is WaitForSeconds wait && Time.time < wait.until || routine.MoveNext();
}

public class WaitForSeconds(float seconds) { internal float until = Time.time + seconds; }

public class MonoBehaviour : Component {
    internal List<Coroutine> coroutines = [];
    public Coroutine StartCoroutine(IEnumerator routine) {
        var coroutine = new Coroutine(routine);
        if (coroutine.Step()) coroutines.Add(coroutine);
        return coroutine;
    }
    public void StopCoroutine(Coroutine coroutine) => coroutines.Remove(coroutine);
    public void StopAllCoroutines() => coroutines.Clear();
}

public static class Engine {
    public static List<GameObject> scene = [];
    public static void Frame(IEnumerable<KeyCode> keys) {
        Time.time += Time.deltaTime;
        Input.down = [.. keys.Except(Input.held)];
        Input.held = [.. keys];
        foreach (var component in Live()) {
            if (!component.started) component.Call("Start");
            component.started = true;
            component.Call("Update");
        }
        foreach (var behaviour in Live().OfType<MonoBehaviour>())
            foreach (var coroutine in behaviour.coroutines.ToArray())
                if (!coroutine.Step()) behaviour.coroutines.Remove(coroutine);
    }
    static IEnumerable<Component> Live() => scene.ToArray().Where(g => g.activeSelf).SelectMany(g => g.components);
}
