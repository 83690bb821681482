// Stand-in for Unity's engine (UnityEngine): the frame loop, the host's own entry to it.
// It is no part of the game: it loads scenes through the host, calls the scripts' Start,
// FixedUpdate and Update, moves bodies and delivers contacts and keys.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float Gravity = -9.81f;

        // The loaded scene's root objects.
        public static List<GameObject> scene = new List<GameObject>();
        public static int frameCount;

        // Builds the named scene's objects; the host sets it.
        public static Action<string> BuildScene;

        // Runs after bodies move each frame, for the host's own contacts.
        public static Action AfterPhysics;

        internal static string sceneName = "";
        internal static string loading;
        static List<GameObject[]> contacts = new List<GameObject[]>();

        public static void Start(string prefsFile, string firstScene)
        {
            scene.Clear();
            contacts.Clear();
            Input.down.Clear();
            Input.up.Clear();
            frameCount = 0;
            sceneName = "";
            Advertisement.started = false;
            PlayerPrefs.Load(prefsFile);
            loading = firstScene;
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
        }

        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.up.Add(key);
        }

        public static void Frame(float deltaTime)
        {
            if (loading != null)
            {
                foreach (GameObject root in scene.ToArray())
                {
                    Object.Destroy(root);
                }
                contacts.Clear();
                sceneName = loading;
                loading = null;
                BuildScene(sceneName);
            }
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in Objects())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour && gameObject.activeInHierarchy)
                    {
                        scripts.Add((MonoBehaviour)component);
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Alive(script) && !script.started)
                {
                    script.started = true;
                    // Start is invoked by plain reflection, so a Start written as an IEnumerator
                    // runs none of its body here, unlike Unity, which starts it as a coroutine.
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Alive(script))
                {
                    // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it
                    // zero or more times a frame on its own fixed timestep.
                    Call(script, "FixedUpdate");
                }
            }
            foreach (GameObject gameObject in Objects())
            {
                Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
                if (body != null && gameObject.activeInHierarchy)
                {
                    body.velocity.y += Gravity * deltaTime;
                    gameObject.transform.position += (Vector3)(body.velocity * deltaTime);
                }
            }
            // Contacts exist only as Touch and Leave record them, unlike Unity, which detects
            // overlapping colliders itself and stops solid bodies at them.
            foreach (GameObject[] pair in contacts.ToArray())
            {
                if (pair[0] == null || pair[1] == null)
                {
                    contacts.Remove(pair);
                }
                else
                {
                    Send(pair[0], pair[1], "Stay");
                }
            }
            if (AfterPhysics != null)
            {
                AfterPhysics();
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Alive(script))
                {
                    Call(script, "Update");
                }
            }
            Input.down.Clear();
            Input.up.Clear();
            frameCount++;
        }

        // a starts touching b: the enter message now, the stay message each frame until Leave.
        public static void Touch(GameObject a, GameObject b)
        {
            if (Touching(a, b) == null)
            {
                contacts.Add(new[] { a, b });
                Send(a, b, "Enter");
            }
        }

        public static void Leave(GameObject a, GameObject b)
        {
            GameObject[] pair = Touching(a, b);
            if (pair != null)
            {
                contacts.Remove(pair);
                Send(a, b, "Exit");
            }
        }

        public static bool IsTouching(GameObject a, GameObject b)
        {
            return Touching(a, b) != null;
        }

        static GameObject[] Touching(GameObject a, GameObject b)
        {
            return contacts.Find(pair => pair[0] == a && pair[1] == b);
        }

        // A trigger on either side makes it a trigger contact, else a collision.
        static void Send(GameObject a, GameObject b, string phase)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>();
            Collider2D colliderB = b.GetComponent<Collider2D>();
            if ((colliderA != null && colliderA.isTrigger) || (colliderB != null && colliderB.isTrigger))
            {
                a.SendMessage("OnTrigger" + phase + "2D", colliderB, SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnTrigger" + phase + "2D", colliderA, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                a.SendMessage("OnCollision" + phase + "2D", new Collision2D(b), SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnCollision" + phase + "2D", new Collision2D(a), SendMessageOptions.DontRequireReceiver);
            }
        }

        // Every object of the loaded scene, parents before children, inactive ones included.
        internal static List<GameObject> Objects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in scene)
            {
                Collect(root.transform, all);
            }
            return all;
        }

        static void Collect(Transform transform, List<GameObject> all)
        {
            all.Add(transform.gameObject);
            foreach (Transform child in transform.children)
            {
                Collect(child, all);
            }
        }

        static bool Alive(MonoBehaviour script)
        {
            return script != null && script.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                Call(script, method);
            }
        }

        // An exception in a script is logged and the frame goes on, as in Unity.
        internal static void Call(Component script, MethodInfo method, params object[] arguments)
        {
            try
            {
                method.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(script.GetType().Name + "." + method.Name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}
