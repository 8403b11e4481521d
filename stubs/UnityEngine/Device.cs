// Stand-in for the Unity engine (UnityEngine): camera, screen, input, application, PlayerPrefs,
// log, rendering, sound and Social, with only the members that src/ and the host call. Not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag ("MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);

        /// <summary>Perspective: a screen point and a depth along the view become a world point.</summary>
        public Vector3 ScreenToWorldPoint (Vector3 p)
        {
            float alto = p.z * (float)Math.Tan (fieldOfView * Math.PI / 360);
            float ancho = alto * Screen.width / Screen.height;
            var local = new Vector3 ((p.x / Screen.width * 2 - 1) * ancho, (p.y / Screen.height * 2 - 1) * alto, p.z);
            return transform.position + transform.rotation * local;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 × 1920 in this stub, while Unity reports the device's real screen size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Touches and keys are set by the host for the next frame.</summary>
    public static class Input
    {
        private static readonly List<Touch> toques = new List<Touch> ();
        private static KeyCode tecla;

        public static int touchCount => toques.Count;

        public static Touch GetTouch (int index) => toques [index];

        /// <summary>
        /// True only in the frame after PressKey set the key, since FinDeFrame clears it.
        /// </summary>
        public static bool GetKeyDown (KeyCode key) => key == tecla;

        public static void SetTouch (TouchPhase phase, Vector2 position)
        {
            toques.Clear ();
            toques.Add (new Touch { phase = phase, position = position });
        }

        public static void PressKey (KeyCode key) => tecla = key;

        internal static void FinDeFrame ()
        {
            tecla = KeyCode.None;
            toques.RemoveAll (t => t.phase == TouchPhase.Ended);
        }

        internal static void Reset ()
        {
            toques.Clear ();
            tecla = KeyCode.None;
        }
    }

    public enum SystemLanguage
    {
        English,
        Spanish,
        Unknown
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>Raised by Quit; the host ends on it.</summary>
        public static event Action quitting;

        /// <summary>From the OS language: LC_ALL, LC_MESSAGES, then LANG (es_ES.UTF-8 is Spanish).</summary>
        public static SystemLanguage systemLanguage {
            get {
                string idioma = new[] { "LC_ALL", "LC_MESSAGES", "LANG" }.Select (Environment.GetEnvironmentVariable)
                    .FirstOrDefault (v => !string.IsNullOrEmpty (v)) ?? "";
                return idioma.StartsWith ("es") ? SystemLanguage.Spanish : idioma.StartsWith ("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        public static void Quit () => quitting?.Invoke ();
    }

    /// <summary>Kept in a plain file of "i|s key=value" lines, written on every change.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> valores;
        private static string ruta = "PlayerPrefs.txt";

        public static string path {
            get => ruta;
            set {
                ruta = value;
                valores = null;
            }
        }

        private static Dictionary<string, string> Valores ()
        {
            if (valores == null) {
                valores = new Dictionary<string, string> ();
                if (File.Exists (ruta)) {
                    foreach (string linea in File.ReadAllLines (ruta)) {
                        int igual = linea.IndexOf ('=');
                        valores [linea.Substring (0, igual)] = linea.Substring (igual + 1);
                    }
                }
            }
            return valores;
        }

        private static void Poner (string clave, string valor)
        {
            Valores () [clave] = valor;
            // Rewrites the whole file on every set, whereas Unity writes on PlayerPrefs.Save or on
            // quit.
            File.WriteAllLines (ruta, valores.Select (kv => kv.Key + "=" + kv.Value));
        }

        public static int GetInt (string key) => Valores ().TryGetValue ("i " + key, out string v) ? int.Parse (v) : 0;

        public static void SetInt (string key, int value) => Poner ("i " + key, value.ToString ());

        public static string GetString (string key) => Valores ().TryGetValue ("s " + key, out string v) ? v : "";

        public static void SetString (string key, string value) => Poner ("s " + key, value);
    }

    public static class Debug
    {
        public static void Log (object message) => Console.WriteLine (message);
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> todos = new Dictionary<string, Shader> ();

        /// <summary>
        /// Any name gives a shader, created on first use, while Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find (string name)
        {
            if (!todos.TryGetValue (name, out Shader s)) {
                todos [name] = s = new Shader { name = name };
            }
            return s;
        }
    }

    public class Material : Object
    {
        public Shader shader;
    }

    public class Renderer : Component
    {
        public Material material = new Material ();
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// Prints the clip's name instead of playing sound.
        /// </summary>
        public void Play () => Console.WriteLine ("♪ " + clip?.name);
    }

    /// <summary>Every call goes to the active platform, set by PlayGamesPlatform.Activate.</summary>
    public static class Social
    {
        /// <summary>
        /// Null until PlayGamesPlatform.Activate sets it, so calls made before that throw, whereas
        /// Unity starts with its own local platform.
        /// </summary>
        public static ISocialPlatform Active;

        public static ILocalUser localUser => Active.localUser;

        public static void ReportProgress (string achievementID, double progress, Action<bool> callback) => Active.ReportProgress (achievementID, progress, callback);

        public static void ReportScore (long score, string board, Action<bool> callback) => Active.ReportScore (score, board, callback);

        public static void ShowAchievementsUI () => Active.ShowAchievementsUI ();

        public static void ShowLeaderboardUI () => Active.ShowLeaderboardUI ();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate (Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress (string achievementID, double progress, Action<bool> callback);

        void ReportScore (long score, string board, Action<bool> callback);

        void ShowAchievementsUI ();

        void ShowLeaderboardUI ();
    }
}
