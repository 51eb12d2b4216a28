// Stand-in for the Unity player itself: it keeps the scene's objects, loads the scenes that the host
// registers, runs the frame loop (Starts, Updates, coroutines, physics, end-of-frame destroys and
// scene load) and sends the game's components their messages. The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Action> answers = new List<Action>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static List<MonoBehaviour> awaiting;
        static string pendingScene;
        static int frame;

        /// <summary>Whether the touch is held, as Input.GetMouseButton(0) reports it.</summary>
        public static bool Touch;

        /// <summary>The joystick's axes, as CnInputManager.GetAxis reports them.</summary>
        public static float Horizontal, Vertical;

        /// <summary>The packages that the Android device stand-in has installed.</summary>
        public static readonly List<string> InstalledPackages = new List<string>();

        /// <summary>The live objects, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// Ends whatever ran before (objects, scenes, stand-in state) and opens the PlayerPrefs file,
        /// as a new launch of the player would; a null file keeps the prefs in memory only.
        /// </summary>
        public static void Reset(string prefsFile)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                DestroyNow(gameObject);
            }
            coroutines.Clear();
            doomed.Clear();
            answers.Clear();
            sceneNames.Clear();
            builders.Clear();
            touching.Clear();
            pendingScene = null;
            Time.timeScale = 1f;
            Screen.width = 1080;
            Screen.height = 1920;
            Touch = false;
            Horizontal = Vertical = 0f;
            InstalledPackages.Clear();
            Application.platform = RuntimePlatform.Android;
            PlayerPrefs.Open(prefsFile);
            Social.Active = null;
            PlayGamesPlatform.Restart();
            RewardBasedVideoAd.Restart();
            StandInStore.Restart();
        }

        /// <summary>Registers a scene in build order; the builder creates its objects.</summary>
        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders[name] = build;
        }

        /// <summary>An object outside the scene, such as a prefab that Instantiate copies.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        internal static void RequestLoad(string name) => pendingScene = name;

        internal static void RequestLoad(int index) => pendingScene = sceneNames[index];

        /// <summary>Loads a scene at once: destroys what is not kept, builds it and runs its Awakes.</summary>
        public static void LoadNow(string name)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!Root(gameObject).kept)
                {
                    DestroyNow(gameObject);
                }
            }
            awaiting = new List<MonoBehaviour>();
            builders[name]();
            List<MonoBehaviour> built = awaiting;
            awaiting = null;
            foreach (MonoBehaviour behaviour in built)
            {
                if (!behaviour.destroyed)
                {
                    Send(behaviour, "Awake");
                }
            }
            DestroyDoomed();
        }

        public static void LoadNow(int index) => LoadNow(sceneNames[index]);

        /// <summary>Runs one frame; true when it ended with a scene load.</summary>
        public static bool Frame()
        {
            frame++;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    if (Send(behaviour, "Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && Live(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < frame && coroutines.Contains(coroutine))
                {
                    coroutine.wait -= Time.deltaTime;
                    if (coroutine.wait <= 1e-6)
                    {
                        Advance(coroutine);
                    }
                }
            }
            Physics();
            foreach (Action answer in answers.ToArray())
            {
                answers.Remove(answer);
                answer();
            }
            DestroyDoomed();
            if (pendingScene == null)
            {
                return false;
            }
            string scene = pendingScene;
            pendingScene = null;
            LoadNow(scene);
            return true;
        }

        /// <summary>An answer that a service stand-in gives at the end of the frame.</summary>
        internal static void Post(Action answer) => answers.Add(answer);

        internal static void Added(MonoBehaviour behaviour)
        {
            behaviour.started = false;
            behaviours.Add(behaviour);
            if (awaiting != null)
            {
                awaiting.Add(behaviour);
            }
            else
            {
                Send(behaviour, "Awake");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        static void Advance(Coroutine coroutine)
        {
            if (coroutine.owner.destroyed || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = frame;
            coroutine.wait = coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0f;
        }

        internal static void DestroyNow(GameObject gameObject)
        {
            if (gameObject.destroyed)
            {
                return;
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour)
                {
                    behaviours.Remove(behaviour);
                    Send(behaviour, "OnDestroy");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
        }

        static void DestroyDoomed()
        {
            foreach (GameObject gameObject in doomed.ToArray())
            {
                DestroyNow(gameObject);
            }
            doomed.Clear();
        }

        static void Physics()
        {
            List<GameObject> live = objects.Where(gameObject => gameObject.activeInHierarchy).ToList();
            foreach (GameObject gameObject in live)
            {
                Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    // Velocity alone moves the body and there is no gravity, whereas a Unity
                    // Rigidbody2D falls under gravity by default.
                    gameObject.transform.position += new Vector3(body.velocity.x, body.velocity.y) * Time.deltaTime;
                }
            }
            List<CircleCollider2D> circles = live.Select(gameObject => gameObject.GetComponent<CircleCollider2D>()).Where(circle => circle != null).ToList();
            List<BoxCollider2D> boxes = live.Select(gameObject => gameObject.GetComponent<BoxCollider2D>()).Where(box => box != null).ToList();
            var now = new HashSet<(Component, Component)>();
            var entered = new List<(Component, Component)>();
            void Touching(Component first, Component second)
            {
                now.Add((first, second));
                if (!touching.Contains((first, second)))
                {
                    entered.Add((first, second));
                }
            }
            // Only circle–circle and circle–box pairs are tested, so two boxes never touch, and
            // neither side needs a Rigidbody2D. Unity detects box contacts too, and reports a
            // collision only when at least one side has a Rigidbody2D.
            for (int i = 0; i < circles.Count; i++)
            {
                for (int j = i + 1; j < circles.Count; j++)
                {
                    Vector3 apart = circles[i].transform.position - circles[j].transform.position;
                    if (apart.magnitude < circles[i].radius + circles[j].radius)
                    {
                        Touching(circles[i], circles[j]);
                    }
                }
                foreach (BoxCollider2D box in boxes)
                {
                    if (Touches(circles[i], box))
                    {
                        Touching(circles[i], box);
                        // The circle's velocity is flipped at full speed. Unity's response depends
                        // on the physics material, and by default it does not bounce.
                        Bounce(circles[i], box);
                    }
                }
            }
            touching = now;
            // Only entering contacts send a message; Unity also sends OnCollisionStay2D and
            // OnCollisionExit2D.
            foreach ((Component first, Component second) in entered)
            {
                Collide(first.gameObject, second.gameObject);
                Collide(second.gameObject, first.gameObject);
            }
        }

        /// <summary>Whether the box's nearest point is closer to the circle's centre than its radius.</summary>
        static bool Touches(CircleCollider2D circle, BoxCollider2D box)
        {
            Vector3 centre = circle.transform.position, middle = box.transform.position;
            float x = Math.Clamp(centre.x, middle.x - box.size.x / 2f, middle.x + box.size.x / 2f);
            float y = Math.Clamp(centre.y, middle.y - box.size.y / 2f, middle.y + box.size.y / 2f);
            return (centre - new Vector3(x, y)).magnitude < circle.radius;
        }

        /// <summary>Reverses the velocity component that points into the box, across its thinner side.</summary>
        static void Bounce(CircleCollider2D circle, BoxCollider2D box)
        {
            Rigidbody2D body = circle.GetComponent<Rigidbody2D>();
            if (body == null)
            {
                return;
            }
            Vector3 toBox = box.transform.position - circle.transform.position;
            if (box.size.x < box.size.y)
            {
                if (body.velocity.x * toBox.x > 0f)
                {
                    body.velocity.x = -body.velocity.x;
                }
            }
            else if (body.velocity.y * toBox.y > 0f)
            {
                body.velocity.y = -body.velocity.y;
            }
        }

        static void Collide(GameObject gameObject, GameObject other)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed)
                {
                    Send(behaviour, "OnCollisionEnter2D", new Collision2D(other));
                }
            }
        }

        static bool Live(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        static GameObject Root(GameObject gameObject)
        {
            Transform transform = gameObject.transform;
            while (transform.parent != null)
            {
                transform = transform.parent;
            }
            return transform.gameObject;
        }

        /// <summary>Calls a message method of a component, public or private, as Unity does.</summary>
        static object Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // DoNotWrapExceptions lets a message's exception leave Frame and skip the rest of the
            // frame. Unity instead logs the exception and goes on with the other components.
            return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
