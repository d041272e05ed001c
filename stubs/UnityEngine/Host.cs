// A stand-in for the Unity engine: the part its player drives it with. It holds the build list and the
// loaded scene, runs a frame, reports contacts and says when the game quit. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The scenes by build index: a name and what builds its objects.</summary>
        public static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        public static bool quit;
        /// <summary>A scene loaded at the end of the last frame and has had no frame yet.</summary>
        public static bool justLoaded;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static int pending = -1;
        internal static Scene active;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double time;

        /// <summary>The active objects of the loaded scene.</summary>
        public static List<GameObject> Objects()
        {
            return scene.FindAll(g => g.activeInHierarchy);
        }

        /// <summary>Keeps a built object, with its children, out of the scene, so only its copies take part.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            Leave(prefab);
            return prefab;
        }

        /// <summary>
        /// One frame: Start, Update, coroutines whose wait is over, OnPreRender; then the destroyed
        /// objects go and a requested scene loads, after OnDestroy for the old scene's started scripts.
        /// </summary>
        public static void Step()
        {
            time += Time.deltaTime;
            justLoaded = false;
            foreach (MonoBehaviour script in Scripts().Where(started.Add))
            {
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts().Where(started.Contains))
            {
                Send(script, "Update");
            }
            foreach (var waiting in routines.ToArray())
            {
                if (waiting.at <= time && waiting.owner.gameObject.activeInHierarchy && routines.Remove(waiting))
                {
                    Resume(waiting.owner, waiting.routine);
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Send(script, "OnPreRender");
            }
            foreach (GameObject gone in destroyed)
            {
                Leave(gone);
                gone.transform.SetParent(null);
            }
            destroyed.Clear();
            Input.EndFrame();
            if (pending >= 0)
            {
                foreach (MonoBehaviour script in started.Where(s => scene.Contains(s.gameObject)).ToList())
                {
                    Send(script, "OnDestroy");
                }
                active = new Scene { name = buildList[pending].name, buildIndex = pending };
                pending = -1;
                scene.Clear();
                started.Clear();
                routines.Clear();
                justLoaded = true;
                buildList[active.buildIndex].build();
            }
        }

        /// <summary>
        /// A contact between two objects starts or ends: with a trigger among two 2D colliders both get
        /// OnTriggerEnter2D / OnTriggerExit2D, else on a start OnCollisionEnter2D, or between 3D colliders
        /// OnCollisionEnter.
        /// </summary>
        public static void Contact(GameObject a, GameObject b, bool starts)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA != null && colliderB != null && (colliderA.isTrigger || colliderB.isTrigger))
            {
                Message(a, starts ? "OnTriggerEnter2D" : "OnTriggerExit2D", colliderB);
                Message(b, starts ? "OnTriggerEnter2D" : "OnTriggerExit2D", colliderA);
            }
            else if (starts && colliderA != null && colliderB != null)
            {
                Message(a, "OnCollisionEnter2D", new Collision2D(b));
                Message(b, "OnCollisionEnter2D", new Collision2D(a));
            }
            else if (starts && a.GetComponent<Collider>() != null && b.GetComponent<Collider>() != null)
            {
                Message(a, "OnCollisionEnter", new Collision(b));
                Message(b, "OnCollisionEnter", new Collision(a));
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        }

        static void Message(GameObject to, string message, object argument)
        {
            foreach (MonoBehaviour script in to.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, argument);
            }
        }

        /// <summary>Calls the script's method of that name, private ones included, where it has one.</summary>
        static void Send(MonoBehaviour script, string message, params object[] arguments)
        {
            var key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                methods[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>The object and its children leave the scene, with their coroutines.</summary>
        static void Leave(GameObject gone)
        {
            scene.Remove(gone);
            routines.RemoveAll(waiting => waiting.owner.gameObject == gone);
            foreach (Transform child in gone.transform.children)
            {
                Leave(child.gameObject);
            }
        }
    }
}
