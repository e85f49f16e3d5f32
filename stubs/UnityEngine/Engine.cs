// Stand-in for the Unity engine, which is not here: the frame that the host runs, input, time, the
// cursor and the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// What Unity does in a frame, for the objects active in hierarchy.
    /// </summary>
    public static class Engine
    {
        static bool buttonBefore;

        /// <summary>
        /// Start once before the first Update, then Update, FixedUpdate and the physics step, which sends
        /// OnTriggerEnter and OnTriggerExit to a rigidbody's object as its collider starts or stops
        /// overlapping a trigger collider.
        /// </summary>
        public static void Frame()
        {
            Input.buttonDown = Input.button && !buttonBefore;
            buttonBefore = Input.button;
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Active<MonoBehaviour>().ForEach(behaviour => Send(behaviour, "Update"));
            Active<MonoBehaviour>().ForEach(behaviour => Send(behaviour, "FixedUpdate"));
            List<Collider> triggers = Active<Collider>().FindAll(collider => collider.isTrigger);
            foreach (Rigidbody body in Active<Rigidbody>())
            {
                body.velocity *= Math.Max(0, 1 - body.drag * Time.deltaTime);
                body.transform.position += body.velocity * Time.deltaTime;
                Collider own = body.gameObject.GetComponent<Collider>();
                List<Collider> touching = triggers.FindAll(trigger => own != null && trigger != own
                    && Vector3.Distance(trigger.transform.position, own.transform.position) < trigger.radius + own.radius);
                touching.FindAll(trigger => !body.touching.Contains(trigger)).ForEach(trigger => Tell(body, "OnTriggerEnter", trigger));
                body.touching.FindAll(trigger => !touching.Contains(trigger)).ForEach(trigger => Tell(body, "OnTriggerExit", trigger));
                body.touching = touching;
            }
        }

        internal static List<T> Active<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in SceneManager.objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    found.AddRange(gameObject.components.OfType<T>());
                }
            }
            return found;
        }

        static void Tell(Component target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(behaviour, message, argument);
            }
        }

        /// <summary>
        /// Messages are found by name, public or not, as Unity does.
        /// </summary>
        static void Send(Component target, string message, params object[] arguments)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && target.gameObject.activeInHierarchy)
            {
                method.Invoke(target, arguments);
            }
        }
    }

    /// <summary>
    /// The host sets the axes and mouse button 0 before each frame.
    /// </summary>
    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool button;
        internal static bool buttonDown;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetMouseButton(int which) => which == 0 && button;
        public static bool GetMouseButtonDown(int which) => which == 0 && buttonDown;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
