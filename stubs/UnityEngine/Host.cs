// A stand-in for the engine, not the engine: the host's part, which the engine has no public call
// for (the frame loop, the keys, the scene's objects), written from the scripts' calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        const double Margin = 1e-6;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<GameObject, double> dying = new Dictionary<GameObject, double>();
        static int frame;

        static double Now
        {
            get { return frame * (double)FrameTime; }
        }

        /// <summary>
        /// The key goes down in the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            down.Add(key);
        }

        /// <summary>
        /// The key goes up in the next frame.
        /// </summary>
        public static void Release(KeyCode key)
        {
            up.Add(key);
        }

        /// <summary>
        /// One frame: Start for behaviours not started yet, FixedUpdate, Update, the coroutines that
        /// are due, then the end of the frame (destroys, scene unload, key edges cleared).
        /// </summary>
        public static void Step()
        {
            frame++;
            foreach (var behaviour in Behaviours().Where(b => !b.started && b.Live))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var message in new[] { "FixedUpdate", "Update" })
            {
                foreach (var behaviour in Behaviours().Where(b => b.started))
                {
                    behaviour.Call(message);
                }
            }
            foreach (var due in routines.Where(r => r.due <= Now + Margin).ToList())
            {
                if (routines.Remove(due))
                {
                    Resume(due.owner, due.routine);
                }
            }
            foreach (var obj in dying.Where(d => d.Value <= Now + Margin).Select(d => d.Key).ToList())
            {
                Remove(obj);
            }
            if (SceneManager.unloading)
            {
                SceneManager.unloading = false;
                scene.ToList().ForEach(Remove);
            }
            down.Clear();
            up.Clear();
        }

        /// <summary>
        /// Empties the scene and starts game time, keys, saved prefs and asked-for scenes anew.
        /// </summary>
        public static void Clear()
        {
            scene.ToList().ForEach(Remove);
            frame = 0;
            down.Clear();
            up.Clear();
            PlayerPrefs.saved.Clear();
            SceneManager.requested.Clear();
            SceneManager.unloading = false;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.Live && routine.MoveNext() && owner.Live)
            {
                routines.Add((owner, routine, Now + ((WaitForSeconds)routine.Current).seconds));
            }
        }

        internal static void StopCoroutines(GameObject obj)
        {
            routines.RemoveAll(r => r.owner.gameObject == obj);
        }

        internal static void Destroy(GameObject obj, float t)
        {
            if (!obj.destroyed && !dying.ContainsKey(obj))
            {
                dying[obj] = Now + t;
            }
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            scene.Remove(obj);
            dying.Remove(obj);
            StopCoroutines(obj);
        }
    }
}
