// Stand-in for the Unity engine: the player loop. Each Frame sends Start, the pointer messages,
// steps the physics, sends Update, resumes coroutines, sends OnGUI and ends with the due Destroys.
// What the engine was asked to do is kept in the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float step = 0.02f;
        public static int frame;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> log = new List<string>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
            public int frame;
        }

        static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static GameObject hover;

        public static void Clear()
        {
            frame = 0;
            objects.Clear();
            log.Clear();
            routines.Clear();
            destroys.Clear();
            hover = null;
            Input.Clear();
            Physics.Clear();
            Screen.height = 600;
        }

        internal static void Log(string text) { log.Add(text); }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / step); n > 0; n--) Frame();
        }

        /// <summary>
        /// One physics step and one OnGUI call per frame, while Unity may step physics zero or more
        /// times a frame and calls OnGUI several times per frame.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Input.Next();
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Pointer();
            Physics.Step();
            foreach (var b in Behaviours().Where(b => b.started)) Send(b, "Update");
            foreach (var r in routines.ToList())
            {
                // Coroutines stop only when their object is gone; Unity also stops them when the
                // object is deactivated.
                if (!objects.Contains(r.owner.gameObject)) routines.Remove(r);
                else if (frame > r.frame && Time.time >= r.wake - step / 2) Resume(r);
            }
            foreach (var b in Behaviours()) Send(b, "OnGUI");
            foreach (var d in destroys.Where(d => Time.time >= d.Value - step / 2).ToList())
            {
                destroys.Remove(d);
                d.Key.destroyed = true;
                var c = d.Key as Component;
                if (c != null)
                {
                    c.gameObject.components.Remove(c);
                    Log("Destroy " + c.GetType().Name + " of " + c.gameObject.name);
                }
                else
                {
                    objects.Remove((GameObject)d.Key);
                    Log("Destroy " + d.Key.name);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Pointer()
        {
            RaycastHit hit;
            GameObject over = null;
            if (Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue))
                over = hit.transform.gameObject;
            if (over != hover)
            {
                if (hover) SendMessage(hover, "OnMouseExit");
                if (over) SendMessage(over, "OnMouseEnter");
                hover = over;
            }
            if (over && Input.GetMouseButtonDown(0)) SendMessage(over, "OnMouseDown");
        }

        internal static void SendMessage(GameObject target, string message, params object[] args)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
        }

        static void Send(MonoBehaviour target, string message, params object[] args)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // A method whose parameter count differs is skipped, so an OnCollisionEnter declared
            // without its Collision never runs here, though Unity calls it.
            if (method == null || method.GetParameters().Length != args.Length) return;
            var result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (result is IEnumerator) StartCoroutine(target, (IEnumerator)result);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            var wait = r.body.Current as WaitForSeconds;
            r.wake = Time.time + (wait != null ? wait.seconds : 0);
            r.frame = frame;
        }

        internal static void Destroy(Object obj, float time)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, time));
        }
    }
}
