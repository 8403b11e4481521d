// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and
// Instantiate/Destroy, with only the members that src/ and the host in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string nombre;

        public virtual string name { get => nombre; set => nombre = value; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator == (Object a, Object b)
        {
            bool aNull = ReferenceEquals (a, null) || a.destroyed;
            bool bNull = ReferenceEquals (b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
        }

        public static bool operator != (Object a, Object b) => !(a == b);

        public override bool Equals (object o) => o is Object other ? this == other : o == null && destroyed;

        public override int GetHashCode () => base.GetHashCode ();

        /// <summary>
        /// Clones a GameObject, or the GameObject of a component, with its components and children.
        /// Fields that point inside the original point at the copy's counterparts.
        /// </summary>
        public static T Instantiate<T> (T original) where T : Object
        {
            GameObject origen = original as GameObject ?? ((Component)(Object)original).gameObject;
            var mapa = new Dictionary<Object, Object> ();
            GameObject copia = Clonar (origen, null, mapa);
            foreach (Object o in mapa.Values) {
                for (Type t = o.GetType (); t != typeof (Component) && t != null; t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (f.GetValue (o) is Object valor && mapa.TryGetValue (valor, out Object nuevo)) {
                            f.SetValue (o, nuevo);
                        }
                    }
                }
            }
            copia.name = origen.name + "(Clone)";
            return (T)mapa [original];
        }

        private static GameObject Clonar (GameObject origen, Transform padre, Dictionary<Object, Object> mapa)
        {
            var copia = new GameObject (origen.name);
            mapa [origen] = copia;
            mapa [origen.transform] = copia.transform;
            copia.tag = origen.tag;
            copia.SetActive (origen.activeSelf);
            copia.transform.parent = padre;
            copia.transform.position = origen.transform.position;
            copia.transform.rotation = origen.transform.rotation;
            foreach (Component c in origen.components.Skip (1)) {
                // MemberwiseClone copies every field, including private and non-serialized ones,
                // and shares any referenced object not remapped below. Unity's Instantiate copies
                // only serialized fields and leaves the rest at their initial values.
                var nuevo = (Component)c.MemberwiseClone ();
                nuevo.gameObject = copia;
                if (nuevo is MonoBehaviour mb) {
                    mb.started = false;
                }
                if (nuevo is Renderer r) {
                    r.material = new Material { shader = c is Renderer o ? o.material.shader : null };
                }
                copia.components.Add (nuevo);
                mapa [c] = nuevo;
            }
            foreach (Transform hijo in origen.transform) {
                Clonar (hijo.gameObject, copia.transform, mapa);
            }
            return copia;
        }

        /// <summary>Takes effect at the end of the frame, with the object's children.</summary>
        public static void Destroy (Object o)
        {
            if (o != null) {
                Engine.porDestruir.Add (o);
            }
        }

        internal static void DestroyNow (Object o)
        {
            if (o is GameObject go) {
                foreach (Transform hijo in go.transform.hijos.ToList ()) {
                    DestroyNow (hijo.gameObject);
                }
                foreach (Component c in go.components) {
                    c.destroyed = true;
                }
                go.transform.parent = null;
                GameObject.todos.Remove (go);
            }
            o.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        // Every object built or cloned, in creation order; assets are in it but not in the scene.
        internal static readonly List<GameObject> todos = new List<GameObject> ();
        internal readonly List<Component> components = new List<Component> ();
        internal bool asset;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public GameObject (string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add (transform);
            todos.Add (this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool inScene => transform.parent == null ? !asset : transform.parent.gameObject.inScene;

        /// <summary>Active and in the scene: what runs and what Find sees.</summary>
        internal bool enEscena => inScene && activeInHierarchy;

        /// <summary>
        /// This only sets the flag. Unity also calls OnEnable or OnDisable on the behaviours whose
        /// activeInHierarchy changes.
        /// </summary>
        public void SetActive (bool value) => activeSelf = value;

        public T AddComponent<T> () where T : Component, new()
        {
            // Nothing is called on the new component here, whereas Unity runs Awake and, on an
            // active object, OnEnable inside AddComponent.
            var c = new T { gameObject = this };
            components.Add (c);
            return c;
        }

        public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

        public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

        // Only active objects of the scene are found.
        public static GameObject Find (string name) => todos.FirstOrDefault (g => g.name == name && g.enEscena);

        /// <summary>
        /// A tag that no object carries just gives an empty array; Unity throws for a tag that is
        /// not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag (string tag) => todos.Where (g => g.tag == tag && g.enEscena).ToArray ();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T> () => gameObject.GetComponent<T> ();

        public T[] GetComponents<T> () => gameObject.GetComponents<T> ();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>World position and rotation; moving a parent moves its children with it.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> hijos = new List<Transform> ();
        private Transform padre;
        private Vector3 posicion;

        /// <summary>
        /// This is a plain field: setting it neither turns nor moves the children, whereas in Unity
        /// a parent's rotation carries its children with it.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position {
            get => posicion;
            set {
                Vector3 delta = value - posicion;
                posicion = value;
                foreach (Transform hijo in hijos) {
                    hijo.position = hijo.position + delta;
                }
            }
        }

        public Transform parent {
            get => padre;
            set {
                padre?.hijos.Remove (this);
                padre = value;
                padre?.hijos.Add (this);
            }
        }

        public Transform GetChild (int index) => hijos [index];

        public IEnumerator GetEnumerator () => hijos.ToList ().GetEnumerator ();
    }
}
