// Stand-in for the Unity engine's own running part: it starts the scene (Awake to every component, then
// Start), advances time in frames of 1/60 s running due Invokes and coroutines, and takes typed input,
// one command a line: click NAME, collide A B, trigger A B, wait SECONDS, screen, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Engine
    {
        private class Timer
        {
            public double due;
            public object owner;
            public string name;
            public Action action;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static double time = 0;
        private static List<Timer> _timers = new List<Timer>();

        public static void Clear()
        {
            objects.Clear();
            _timers.Clear();
            time = 0;
        }

        public static void StartScene()
        {
            List<Component> components = new List<Component>();
            foreach (GameObject item in objects)
                components.AddRange(item.components);
            // Awake and Start reach components on inactive objects too; Unity calls neither until
            // an object is first active.
            foreach (Component component in components)
                Send(component, "Awake");
            foreach (Component component in components)
                Send(component, "Start");
        }

        public static void Schedule(float delay, Action action)
        {
            Schedule(delay, null, null, action);
        }

        internal static void Schedule(float delay, object owner, string name, Action action)
        {
            _timers.Add(new Timer { due = time + delay, owner = owner, name = name, action = action });
        }

        internal static void Cancel(object owner, string name)
        {
            _timers.RemoveAll(timer => timer.owner == owner && timer.name == name);
        }

        internal static void Step(IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            Schedule(wait == null ? 0 : wait.seconds, delegate { Step(routine); });
        }

        public static void Wait(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            {
                // A frame here only runs due timers; Unity would also call Update and step physics
                // each frame.
                time += 1.0 / 60;
                List<Timer> due = _timers.FindAll(timer => timer.due <= time + 1e-6);
                due.Sort((a, b) => a.due.CompareTo(b.due));
                foreach (Timer timer in due)
                {
                    // A timer that an earlier one cancelled in this frame is no longer listed.
                    if (_timers.Remove(timer))
                        timer.action();
                }
            }
        }

        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (Component component in new List<Component>(target.components))
                Send(component, message, args);
        }

        internal static void Send(Component component, string message, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == args.Length)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        private static GameObject OnScreen(string name)
        {
            GameObject found = GameObject.Find(name);
            if (found == null)
                Console.WriteLine(name + " is not on screen");
            return found;
        }

        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                GameObject target = words.Length > 1 && words[0] != "wait" ? OnScreen(words[1]) : null;
                GameObject other = words.Length > 2 ? OnScreen(words[2]) : null;
                switch (words[0])
                {
                    case "quit":
                        return;
                    case "wait":
                        Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                        break;
                    case "screen":
                        foreach (GameObject item in objects)
                        {
                            UILabel label = item.GetComponent<UILabel>();
                            if (item.activeInHierarchy)
                                Console.WriteLine("[screen] " + item.name + (label != null ? " \"" + label.text + "\"" : ""));
                        }
                        break;
                    case "click":
                        if (target != null)
                            Send(target, "OnClick");
                        break;
                    case "collide":
                        if (target != null && other != null)
                            Send(target, "OnCollisionEnter", new Collision(other));
                        break;
                    case "trigger":
                        if (target != null && other != null)
                            Send(target, "OnTriggerEnter", other.GetComponent<Collider>());
                        break;
                    default:
                        Console.WriteLine("commands: click NAME, collide A B, trigger A B, wait SECONDS, screen, quit");
                        break;
                }
            }
        }
    }
}
