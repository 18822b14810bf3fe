// A plain stand-in for the Unity engine, not the engine itself: the host part that plays the
// frames (Engine.Run) and builds a scene's objects (Engine.Create), since no scene files exist.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider trigger, Collider other)> overlapping = new HashSet<(Collider, Collider)>();
        static int frame;
        static double fixedTime;

        /// <summary>
        /// A new active object holding a new T. Each of T's public fields that is null and holds a
        /// GameObject, a component or a material gets a new one of its own, as a scene would hand
        /// them in.
        /// </summary>
        public static T Create<T>() where T : MonoBehaviour
        {
            var behaviour = new GameObject(typeof(T).Name).AddComponent<T>();
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = field.FieldType;
                if (field.GetValue(behaviour) != null)
                {
                    continue;
                }
                if (type == typeof(GameObject))
                {
                    field.SetValue(behaviour, new GameObject(field.Name));
                }
                else if (type == typeof(Transform))
                {
                    field.SetValue(behaviour, new GameObject(field.Name).transform);
                }
                else if (typeof(Component).IsAssignableFrom(type))
                {
                    field.SetValue(behaviour, new GameObject(field.Name).AddComponent(type));
                }
                else if (type == typeof(Material))
                {
                    field.SetValue(behaviour, new Material());
                }
            }
            return behaviour;
        }

        /// <summary>Plays frames of 1/60 s until the seconds have passed, at least one.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.frameTime - 0.001));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        static void Frame()
        {
            frame++;
            Time.time += Time.frameTime * Time.timeScale;
            foreach (var behaviour in ActiveComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                behaviour.awoken = Send(behaviour, "Awake");
            }
            foreach (var behaviour in ActiveComponents<MonoBehaviour>().Where(b => b.awoken && !b.started))
            {
                behaviour.started = Send(behaviour, "Start");
            }
            fixedTime += Time.frameTime * Time.timeScale;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                SendToStarted("FixedUpdate");
                Triggers();
            }
            SendToStarted("Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.stopped && coroutine.yieldedInFrame < frame && Time.time >= coroutine.resumeAt - 1e-6)
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.stopped);
            Input.EndFrame();
        }

        /// <summary>Runs the coroutine up to its next yield and notes when it is due again.</summary>
        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.stopped = true;
                return;
            }
            coroutine.yieldedInFrame = frame;
            coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void StopCoroutines(GameObject gameObject)
        {
            foreach (var coroutine in coroutines.Where(c => c.owner.gameObject == gameObject))
            {
                coroutine.stopped = true;
            }
        }

        /// <summary>Ends every object of the running scene: no more messages or coroutines.</summary>
        internal static void EndScene()
        {
            foreach (var gameObject in objects)
            {
                gameObject.ended = true;
            }
            objects.Clear();
            foreach (var coroutine in coroutines)
            {
                coroutine.stopped = true;
            }
            overlapping.Clear();
        }

        internal static List<T> ActiveComponents<T>() where T : Component
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>Trigger enter, stay and exit from the overlaps of the colliders' boxes.</summary>
        static void Triggers()
        {
            var colliders = ActiveComponents<Collider>();
            var now = new HashSet<(Collider trigger, Collider other)>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (var other in colliders.Where(c => c.gameObject != trigger.gameObject && trigger.Overlaps(c)))
                {
                    now.Add((trigger, other));
                }
            }
            foreach (var pair in overlapping.Where(p => !now.Contains(p) && Alive(p.other.gameObject)))
            {
                SendToObject(pair.trigger.gameObject, "OnTriggerExit", pair.other);
            }
            foreach (var pair in now)
            {
                if (!overlapping.Contains(pair))
                {
                    SendToObject(pair.trigger.gameObject, "OnTriggerEnter", pair.other);
                }
                SendToObject(pair.trigger.gameObject, "OnTriggerStay", pair.other);
            }
            overlapping = now;
        }

        static bool Alive(GameObject gameObject) => gameObject.activeSelf && !gameObject.ended;

        static void SendToStarted(string message)
        {
            foreach (var behaviour in ActiveComponents<MonoBehaviour>().Where(b => b.started))
            {
                Send(behaviour, message);
            }
        }

        static void SendToObject(GameObject gameObject, string message, Collider other)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, other);
            }
        }

        /// <summary>Calls the behaviour's method of that name, private or not, while its object is alive.</summary>
        static bool Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (!Alive(behaviour.gameObject))
            {
                return false;
            }
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }
}
