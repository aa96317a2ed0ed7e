// Stand-in for the Unity player's frame loop, which the host drives: each frame calls Start (once),
// Update, the coroutines and invokes that are due, then LateUpdate, on active and enabled
// behaviours. Reset destroys every object. Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        class Task
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double due;
            public float repeatRate;
            public bool done;
        }

        static readonly List<Task> tasks = new List<Task>();
        static double now;

        public static void Frame(float deltaTime)
        {
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)now;

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    GameObject.Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (Live(b)) GameObject.Call(b, "Update", null);
            }
            foreach (Task t in tasks.ToArray())
            {
                // A small margin keeps float frame steps from missing a due time.
                while (!t.done && t.due <= now + 0.0001)
                {
                    // Here a coroutine ends only once its behaviour is destroyed. Unity also stops
                    // a behaviour's coroutines when its GameObject is deactivated.
                    if (t.owner == null) t.done = true;
                    else if (t.routine != null) Step(t);
                    else
                    {
                        t.done = t.repeatRate <= 0f;
                        t.due += t.repeatRate;
                        GameObject.Call(t.owner, t.method, null);
                    }
                }
            }
            tasks.RemoveAll(t => t.done);
            foreach (MonoBehaviour b in behaviours)
            {
                if (Live(b)) GameObject.Call(b, "LateUpdate", null);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) Object.Destroy(go);
            tasks.Clear();
            now = 0;
            Time.time = 0f;
        }

        static bool Live(MonoBehaviour b)
        {
            return b != null && b.enabled && b.gameObject.activeInHierarchy;
        }

        // Runs the routine to its next yield; a WaitForSeconds delays the step after it.
        static void Step(Task t)
        {
            if (!t.routine.MoveNext())
            {
                t.done = true;
                return;
            }
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.due = now + (wait == null ? 0.001 : wait.seconds);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Task t = new Task();
            t.owner = owner;
            t.routine = routine;
            tasks.Add(t);
            Step(t);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            Task t = new Task();
            t.owner = owner;
            t.method = method;
            t.due = now + time;
            t.repeatRate = repeatRate;
            tasks.Add(t);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (Task t in tasks)
            {
                if (t.owner == owner && t.method == method && !t.done) return true;
            }
            return false;
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (Task t in tasks)
            {
                if (t.owner == owner && t.method == method) t.done = true;
            }
        }
    }
}
