// Stand-in for the Unity engine's runtime services and small components: Debug, Time, Input, PlayerPrefs,
// Application, Screen, SystemInfo, Camera, assets (ScriptableObject, Sprite, AudioClip), AudioSource,
// renderers, Canvas, the Animator, and yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message?.ToString() ?? "Null"); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        /// <summary>
        /// Warnings print exactly like plain messages here, with no warning level, unlike Unity's
        /// LogWarningFormat.
        /// </summary>
        public static void LogWarningFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogException(Exception e)
        {
            string at = e.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault() ?? "";
            Console.WriteLine("{0}: {1} ({2})", e.GetType().Name, e.Message, at);
        }
    }

    public static class Time
    {
        public const float FramesPerSecond = 30f;
        /// <summary>
        /// Time moves only with the engine's frame counter at a fixed 30 frames per second, so
        /// after 45 frames time reads 1.5 and deltaTime is always 1/30; in Unity both follow the
        /// real clock.
        /// </summary>
        public static float time { get { return Engine.frame / FramesPerSecond; } }
        public static float deltaTime { get { return 1f / FramesPerSecond; } }
    }

    public enum KeyCode { Space, Escape, F1, F2, F3, F4, F5, F7 }

    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        /// <summary>The key is down for the next frame.</summary>
        public static void Press(KeyCode key) { down.Add(key); }
        internal static void EndFrame() { down.Clear(); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// GetKey here is true only in the frame after Press, the same as GetKeyDown; in Unity it
        /// stays true for as long as the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
    }

    /// <summary>In memory, for the process.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, English, Unknown }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                // Every Chinese culture gives ChineseSimplified here, where Unity can also report
                // Chinese or ChineseTraditional.
                if (c.TwoLetterISOLanguageName == "zh") return SystemLanguage.ChineseSimplified;
                return c.TwoLetterISOLanguageName == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class SystemInfo
    {
        /// <summary>The machine's model where it reports one, else its system.</summary>
        public static string deviceModel
        {
            get
            {
                const string dmi = "/sys/class/dmi/id/product_name";
                return System.IO.File.Exists(dmi) ? System.IO.File.ReadAllText(dmi).Trim() : System.Runtime.InteropServices.RuntimeInformation.OSDescription;
            }
        }
    }

    /// <summary>An orthographic camera of size 5: the screen's height spans 10 world units.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Here main is the first scene object with a Camera component, tagged or not; Unity's
        /// Camera.main takes the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float perUnit = Screen.height / 10f;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / perUnit, c.y + (p.y - Screen.height / 2f) / perUnit, c.z + p.z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    /// <summary>The speaker: playing a clip prints its name while the source is enabled.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { if (enabled) Console.WriteLine("sound: " + (clip == null ? "none" : clip.name)); }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>States are given by the host, as the controller asset would: a name, a length, and the
    /// behaviours of the state the clip leads into, which get OnStateEnter when the clip has run.</summary>
    public class Animator : Behaviour
    {
        private class State { public string name; public float length; public StateMachineBehaviour[] then; }
        private List<State> states = new List<State>();
        private State current;
        private string currentName;
        private double entered;

        public string CurrentState { get { return currentName; } }

        /// <summary>The first state added is the default one.</summary>
        public Animator AddState(string name, float length, params StateMachineBehaviour[] then)
        {
            states.Add(new State { name = name, length = length, then = then });
            return this;
        }

        public void Play(string stateName)
        {
            currentName = stateName;
            current = states.FirstOrDefault(s => s.name == stateName);
            entered = Time.time;
        }

        internal void EnterDefault()
        {
            if (states.Count > 0) Play(states[0].name); else currentName = null;
        }

        private void Update()
        {
            if (current == null || current.then.Length == 0 || Time.time + 1e-4 < entered + current.length) return;
            State done = current;
            current = null;
            foreach (StateMachineBehaviour b in done.then)
            {
                b.OnStateEnter(this, new AnimatorStateInfo { length = done.length, normalizedTime = 1f }, 0);
            }
        }
    }
}
