// Stand-in for the Unity player's loop: the loaded scene's objects, scene switches from the build
// list, Awake/Start/Update/Invoke/LateUpdate in frames of a fixed step, one frame of typed input,
// and the contacts that the host reports in place of physics. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float Step = 0.02f;

        /// <summary>The scenes by build index: each name and the code that lays its objects out.</summary>
        public static (string Name, Action Build)[] BuildList = new (string, Action)[0];

        /// <summary>Set by Application.Quit.</summary>
        public static bool Quit;

        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static double now;
        static bool laying;
        static object pending;
        static KeyCode? typed;
        static Touch? dragged;
        internal static int level = -1;
        internal static string levelName = "";
        internal static KeyCode? keyDown;
        internal static Touch? touch;

        /// <summary>Empties the scene, the invokes, the input and the engine's settings.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
                Remove(go);
            invokes.Clear();
            pending = null;
            typed = null;
            dragged = null;
            Quit = false;
            level = -1;
            levelName = "";
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.prefs.Clear();
        }

        /// <summary>Loads the first scene, then calls the game's [RuntimeInitializeOnLoadMethod] methods.</summary>
        public static void Start(object scene)
        {
            Switch(scene);
            string engine = typeof(Player).Assembly.GetName().Name;
            foreach (Assembly game in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == engine)))
                foreach (MethodInfo m in game.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                    if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                        m.Invoke(null, null);
        }

        /// <summary>Asks for a scene by build index or name; it is loaded at the end of the frame.</summary>
        public static void Load(object scene)
        {
            pending = scene;
        }

        public static void Frame()
        {
            keyDown = typed;
            touch = dragged;
            typed = null;
            dragged = null;
            Time.deltaTime = Step * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> scripts = StartAll();
            foreach (MonoBehaviour m in scripts)
                if (m.started && Runs(m))
                    Call(m, "Update");
            var due = invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToList();
            invokes.RemoveAll(due.Contains);
            foreach (var i in due)
                Call(i.target, i.method, true);
            foreach (MonoBehaviour m in scripts)
                if (m.started && Runs(m))
                    Call(m, "LateUpdate");
            keyDown = null;
            touch = null;
            if (pending != null)
            {
                object scene = pending;
                pending = null;
                Switch(scene);
            }
        }

        /// <summary>Runs Start once for each active, enabled script that has not started; returns all scripts.</summary>
        static List<MonoBehaviour> StartAll()
        {
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour m in scripts)
            {
                if (!m.started && Runs(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            return scripts;
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Step); n > 0; n--)
                Frame();
        }

        /// <summary>A key typed now is down during the next frame.</summary>
        public static void Type(KeyCode key)
        {
            typed = key;
        }

        /// <summary>A drag now is one Moved touch during the next frame.</summary>
        public static void Drag(float dx)
        {
            dragged = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) };
        }

        /// <summary>A and B touch: "Enter", "Stay" or "Exit" of a trigger, or null for a collision.
        /// Every script of both objects is told, each given the other's collider. Paused, no physics steps, so none is.</summary>
        public static void Contact(string trigger, GameObject a, GameObject b)
        {
            if (Time.timeScale == 0 || !a.activeInHierarchy || !b.activeInHierarchy)
                return;
            Tell(a, b, trigger);
            Tell(b, a, trigger);
        }

        static void Tell(GameObject to, GameObject other, string trigger)
        {
            Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
            object arg = trigger == null ? new Collision { collider = collider } : collider;
            foreach (MonoBehaviour m in to.components.OfType<MonoBehaviour>().ToList())
                if (to.live)
                    Call(m, trigger == null ? "OnCollisionEnter" : "OnTrigger" + trigger, false, arg);
        }

        /// <summary>Prints the scene and the time scale, its active objects with what the scripts change on
        /// them (each Text's value, sprites, colours, cars, bodies, positions, rotations) and the PlayerPrefs.</summary>
        public static void Show()
        {
            Console.WriteLine("scene " + level + " " + levelName + (Time.timeScale == 1 ? "" : " timeScale " + Time.timeScale));
            foreach (GameObject go in objects.Where(o => o.activeInHierarchy))
            {
                string line = "  " + Path(go.transform);
                foreach (Component c in go.components)
                {
                    if (c is UI.Text t)
                        line += " \"" + t.text + "\"";
                    if (c is UI.Image i)
                        line += (i.sprite == null ? "" : " [" + i.sprite.name + "]") + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.00") : "")
                            + (i.color.r < 1 || i.color.g < 1 || i.color.b < 1 || i.color.a < 1 ? " color " + i.color : "");
                    if (c is CanvasGroup g && g.alpha != 1)
                        line += " alpha " + g.alpha.ToString("0.00");
                    if (c is RCCCarControllerV2 car)
                        line += (car.maxspeed == 0 ? "" : " maxspeed " + car.maxspeed) + (car.engineRunning ? "" : " engine off")
                            + (car.useAccelerometerForSteer ? " accelerometer steer" : "") + (car.steeringWheelControl ? " steering wheel" : "")
                            + (car.brakeInput == 0 ? "" : " brake " + car.brakeInput.ToString("0.00"));
                    if (c is Rigidbody body && body.constraints != RigidbodyConstraints.None)
                        line += " " + body.constraints;
                    if (c is UI.Button b && !b.interactable)
                        line += " not interactable";
                    if (c is Behaviour h && !h.enabled || c is MeshRenderer r && !r.enabled)
                        line += " -" + c.GetType().Name;
                }
                Vector3 p = go.transform.position;
                Quaternion q = go.transform.rotation;
                line += p.x == 0 && p.y == 0 && p.z == 0 ? "" : " at " + p;
                Console.WriteLine(line + (Math.Abs(q.w) > 0.999999f ? "" : " rotated " + q.eulerAngles));
            }
            foreach (var p in PlayerPrefs.prefs.OrderBy(p => p.Key))
                Console.WriteLine("  PlayerPrefs " + p.Key + " = " + p.Value);
        }

        static string Path(Transform t)
        {
            return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
        }

        /// <summary>A UI button wired to a public method of a script on the object, with the button's one
        /// int or string argument if it has one; false when no script there has that method.</summary>
        public static bool Click(GameObject go, string method, string arg)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>())
            {
                MethodInfo info = m.GetType().GetMethod(method);
                if (info == null)
                    continue;
                ParameterInfo[] parameters = info.GetParameters();
                object value = parameters.Length == 0 || arg == null ? null : parameters[0].ParameterType == typeof(int) ? int.Parse(arg) : arg;
                Call(m, method, true, value == null ? new object[0] : new[] { value });
                return true;
            }
            return false;
        }

        /// <summary>Calls a script's method by name; an exception it throws is logged and the frame goes on.</summary>
        internal static void Call(MonoBehaviour m, string method, bool required = false, params object[] args)
        {
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                if (required)
                    Debug.LogError("Trying to Invoke method: " + m.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            ParameterInfo[] parameters = info.GetParameters();
            object[] values = parameters.Select((p, i) => i < args.Length ? args[i] : p.DefaultValue).ToArray();
            try
            {
                info.Invoke(m, values);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + m.GetType().Name + "." + method + ")");
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add((target, method, now + time));
        }

        static bool Runs(MonoBehaviour m)
        {
            return m.enabled && m.gameObject.live && m.gameObject.activeInHierarchy;
        }

        static void Switch(object scene)
        {
            int index = scene is int n ? n : Array.FindIndex(BuildList, s => s.Name == (string)scene);
            if (index < 0 || index >= BuildList.Length)
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.Where(o => !Kept(o)).ToList())
                Remove(go);
            level = index;
            levelName = BuildList[index].Name;
            Console.WriteLine("Loaded scene " + index + " " + levelName);
            laying = true;
            try
            {
                BuildList[index].Build();
            }
            finally
            {
                laying = false;
            }
            foreach (GameObject go in objects.ToList())
                Wake(go);
            StartAll();
        }

        static bool Kept(GameObject go)
        {
            return go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject));
        }

        internal static void Join(GameObject go)
        {
            go.live = true;
            objects.Add(go);
            foreach (Transform child in go.transform.children)
                Join(child.gameObject);
        }

        /// <summary>Takes the object and its children out of the scene for good: a prefab, or destroyed.</summary>
        public static void Remove(GameObject go)
        {
            if (go == null)
                return;
            go.live = false;
            objects.Remove(go);
            invokes.RemoveAll(i => i.target.gameObject == go);
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject);
        }

        /// <summary>Runs Awake once for each script of an active object in the scene, and of its children.</summary>
        internal static void Wake(GameObject go)
        {
            if (laying || !go.live || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!m.awoken)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                Wake(child.gameObject);
        }
    }
}
