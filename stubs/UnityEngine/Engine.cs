// Stand-in for the Unity engine (not Unity's code): the host's side, which runs frames and delivers contacts.
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// A frame here runs only Start and Update, with no FixedUpdate, LateUpdate or physics
        /// step, unlike Unity's frame, and contacts happen only through explicit Contact calls.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = GameObject.live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in behaviours.Where(b => !b.destroyed))
                Call(b, "Update", null);
            Input.EndFrame();
        }

        // Where either one's collider is a trigger, each gets OnTriggerEnter2D; else OnCollisionEnter2D.
        public static void Contact(GameObject a, GameObject b)
        {
            bool trigger = a.GetComponent<Collider2D>()?.isTrigger == true || b.GetComponent<Collider2D>()?.isTrigger == true;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var behaviour in self.components.OfType<MonoBehaviour>().ToList())
                {
                    if (trigger) Call(behaviour, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
                    else Call(behaviour, "OnCollisionEnter2D", new Collision2D(other));
                }
        }

        private static void Call(MonoBehaviour behaviour, string message, object argument)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }
}
