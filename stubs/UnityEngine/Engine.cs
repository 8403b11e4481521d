// Stand-in for the Unity engine (UnityEngine): MonoBehaviour messages, Invoke and coroutines in
// scaled time, the frame loop the host calls, and plain box physics. Not Unity; written from the
// callers in src/ and example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke (string methodName, float time) => Engine.pendientes.Add (new Engine.Pendiente (this, methodName, null, Time.time + time));

        public bool IsInvoking (string methodName) => Engine.pendientes.Any (p => p.dueno == this && p.metodo == methodName);

        public void CancelInvoke () => Engine.pendientes.RemoveAll (p => p.dueno == this && p.metodo != null);

        /// <summary>Runs the routine up to its first yield, then resumes it when that wait is over.</summary>
        public Coroutine StartCoroutine (IEnumerator routine)
        {
            Engine.Continuar (new Engine.Pendiente (this, null, routine, 0));
            return new Coroutine ();
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds (float seconds) => segundos = seconds;
    }

    public static class Time
    {
        public const float FrameTime = 1f / 60f;
        private static double reloj;

        public static float timeScale = 1f;
        public static float deltaTime => FrameTime * timeScale;
        public static float time => (float)reloj;

        internal static void Avanzar () => reloj += deltaTime;

        internal static void Reset ()
        {
            reloj = 0;
            timeScale = 1f;
        }
    }

    /// <summary>
    /// The frame loop: pending Starts, then (unless time is frozen) FixedUpdate and one physics step,
    /// then Update, then due invokes and coroutines, then destroys. Only active objects and enabled
    /// behaviours of the scene run.
    /// </summary>
    public static class Engine
    {
        internal sealed class Pendiente
        {
            internal readonly MonoBehaviour dueno;
            internal readonly string metodo;
            internal readonly IEnumerator rutina;
            internal double vence;

            internal Pendiente (MonoBehaviour dueno, string metodo, IEnumerator rutina, double vence)
            {
                this.dueno = dueno;
                this.metodo = metodo;
                this.rutina = rutina;
                this.vence = vence;
            }
        }

        internal static readonly List<Pendiente> pendientes = new List<Pendiente> ();
        internal static readonly List<Object> porDestruir = new List<Object> ();

        /// <summary>Empties the scene and the clocks, for a new start of the game.</summary>
        public static void Reset ()
        {
            GameObject.todos.Clear ();
            pendientes.Clear ();
            porDestruir.Clear ();
            Physics.contactos.Clear ();
            Time.Reset ();
            Input.Reset ();
        }

        /// <summary>Marks an object as an asset (a prefab): it is not in the scene, but its clones are.</summary>
        public static GameObject Asset (GameObject go)
        {
            go.asset = true;
            return go;
        }

        /// <summary>The active objects of the scene, in creation order.</summary>
        public static List<GameObject> Scene () => GameObject.todos.Where (g => g.enEscena).ToList ();

        private static List<MonoBehaviour> Activos () =>
            Scene ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

        public static void Frame ()
        {
            foreach (MonoBehaviour b in Activos ()) {
                if (!b.started && Vivo (b)) {
                    b.started = true;
                    SendMessage (b, "Start");
                }
            }
            if (Time.timeScale > 0) {
                Cada ("FixedUpdate");
                Physics.Paso (Time.deltaTime);
            }
            Cada ("Update");
            Time.Avanzar ();
            Pendiente p;
            while ((p = pendientes.Where (x => x.vence <= Time.time).OrderBy (x => x.vence).FirstOrDefault ()) != null) {
                pendientes.Remove (p);
                if (p.dueno == null) {
                    continue;
                }
                if (p.rutina != null) {
                    Continuar (p);
                } else {
                    SendMessage (p.dueno, p.metodo);
                }
            }
            foreach (Object o in porDestruir.ToList ()) {
                Object.DestroyNow (o);
            }
            porDestruir.Clear ();
            Input.FinDeFrame ();
        }

        private static bool Vivo (MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        private static void Cada (string mensaje)
        {
            foreach (MonoBehaviour b in Activos ()) {
                if (b.started && Vivo (b)) {
                    SendMessage (b, mensaje);
                }
            }
        }

        internal static void Continuar (Pendiente p)
        {
            if (p.rutina.MoveNext ()) {
                p.vence = Time.time + (p.rutina.Current is WaitForSeconds w ? w.segundos : 0);
                pendientes.Add (p);
            }
        }

        /// <summary>Calls a message by name, private ones included, as Unity does.</summary>
        internal static void SendMessage (MonoBehaviour b, string mensaje, params object[] args)
        {
            MethodInfo m = b.GetType ().GetMethod (mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) {
                m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
            }
        }

        /// <summary>Sends a message to every enabled behaviour of the active objects, e.g. OnApplicationFocus.</summary>
        public static void Broadcast (string mensaje, params object[] args) => Scene ().ForEach (g => SendMessage (g, mensaje, args));

        internal static void SendMessage (GameObject go, string mensaje, params object[] args)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ()) {
                if (Vivo (b)) {
                    SendMessage (b, mensaje, args);
                }
            }
        }
    }

    public enum ForceMode
    {
        Impulse
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public void AddForce (float x, float y, float z, ForceMode mode) => velocity = velocity + new Vector3 (x, y, z) / mass;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box of the given size around the object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3 (1, 1, 1);

        internal bool Toca (BoxCollider otro)
        {
            Vector3 d = transform.position - otro.transform.position;
            return Math.Abs (d.x) * 2 < size.x + otro.size.x && Math.Abs (d.y) * 2 < size.y + otro.size.y && Math.Abs (d.z) * 2 < size.z + otro.size.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision (GameObject go) => gameObject = go;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
        internal static readonly HashSet<(BoxCollider, BoxCollider)> contactos = new HashSet<(BoxCollider, BoxCollider)> ();

        /// <summary>
        /// Moves each rigidbody; when its box starts touching a solid box both objects get
        /// OnCollisionEnter and it bounces back; when it stops touching a trigger it gets OnTriggerExit.
        /// </summary>
        internal static void Paso (float dt)
        {
            var objetos = Engine.Scene ();
            var cajas = objetos.SelectMany (g => g.components.OfType<BoxCollider> ()).ToList ();
            foreach (GameObject g in objetos) {
                Rigidbody rb = g.GetComponent<Rigidbody> ();
                BoxCollider caja = g.GetComponent<BoxCollider> ();
                if (rb == null || caja == null) {
                    continue;
                }
                if (rb.useGravity) {
                    rb.velocity = rb.velocity + gravity * dt;
                }
                g.transform.position = g.transform.position + rb.velocity * dt;
                foreach (BoxCollider otra in cajas.Where (c => c.gameObject != g)) {
                    bool toca = caja.Toca (otra);
                    if (toca && contactos.Add ((caja, otra)) && !otra.isTrigger) {
                        rb.velocity = rb.velocity * -1;
                        Engine.SendMessage (g, "OnCollisionEnter", new Collision (otra.gameObject));
                        Engine.SendMessage (otra.gameObject, "OnCollisionEnter", new Collision (g));
                    } else if (!toca && contactos.Remove ((caja, otra)) && otra.isTrigger) {
                        Engine.SendMessage (g, "OnTriggerExit", otra);
                    }
                }
            }
        }
    }
}
