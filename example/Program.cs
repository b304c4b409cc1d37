// The host: does Unity's part for the game's scripts. It starts the launch scene, then reads typed commands,
// one a line, until end of input, "quit" or Application.Quit, running at least one frame for each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Always returns 0. A failing command is logged by Catch and does not end the run.
    /// </summary>
    public static int Main(string[] args)
    {
        Run(Console.In);
        return 0;
    }

    public static void Run(TextReader input)
    {
        // With the invariant culture, float.Parse in drag and wait, and the number formats in
        // Show, use '.' on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Random is seeded only when SEED parses as an int; otherwise it is left unseeded.
        if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out int seed)) UnityEngine.Random.InitState(seed);
        Scenes.Register();
        Engine.SceneLoaded = name => Console.WriteLine("scene " + name);
        // The pointer starts at screen centre, and drag moves it relative to wherever it is.
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        Engine.LoadNow(Scenes.Launch);
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with '#' are skipped without echo or frame.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // "quit" is echoed before the loop ends, and Shutdown still runs afterwards.
            if (line == "quit") break;
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            // If Execute throws, Catch logs the error and the assignment never happens, so frames
            // stays 1.
            Catch(() => frames = Execute(words));
            for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
        }
        Engine.Shutdown();
    }

    /// <summary>Carries out one command; returns the frames to run after it.</summary>
    private static int Execute(string[] w)
    {
        // w[0] always exists because empty lines were skipped. A missing argument throws
        // IndexOutOfRangeException, which the caller's Catch logs.
        switch (w[0])
        {
            case "show":
                foreach (GameObject root in Engine.Roots) Show(root, 0);
                return 1;
            case "tap":
                Tap(Find(w[1]));
                return 1;
            case "drag":
                Drag(Find(w[1]), float.Parse(w[2]), float.Parse(w[3]));
                return 1;
            case "call":
                Call(Find(w[1]), w[2], w.Skip(3).Select(Parse).ToArray());
                return 1;
            case "key":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                return 1;
            case "wait":
                // Seconds times FramesPerSecond, rounded, with a minimum of 1. If FramesPerSecond
                // were 60, "wait 0.5" gives 30 frames and "wait 0.001" gives 0, raised to 1.
                return Math.Max(1, (int)Math.Round(float.Parse(w[1]) * Time.FramesPerSecond));
            case "android":
                AndroidJavaProxy proxy = AndroidJavaProxy.Newest(w[1]);
                if (proxy == null) throw new ArgumentException("the game handed no " + w[1] + " to the Java side");
                // The proxy receives the raw word strings; they are not run through Parse.
                proxy.Invoke(w[2], w.Skip(3).Cast<object>().ToArray());
                return 1;
            default:
                throw new ArgumentException("unknown command " + w[0]);
        }
    }

    private static object Parse(string word)
    {
        // The order matters: "3" becomes an int, "3.5" a float, "true" a bool, and anything else
        // stays a string.
        if (int.TryParse(word, out int i)) return i;
        if (float.TryParse(word, out float f)) return f;
        if (word == "true" || word == "false") return word == "true";
        return word;
    }

    /// <summary>The first active object of that name; A/B qualifies it by its parent.</summary>
    public static GameObject Find(string path)
    {
        // Segments are matched from the object upward, so the path is a suffix, not anchored at a
        // root. "Panel/Btn_Start" matches any Btn_Start whose parent is Panel. The first hit in
        // depth-first order across roots wins.
        string[] parts = path.Split('/');
        GameObject found = Engine.Roots.SelectMany(Tree).FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, parts, parts.Length - 1));
        if (found == null) throw new ArgumentException("no active object " + path);
        return found;
    }

    private static bool Matches(Transform t, string[] parts, int i)
    {
        if (t == null || t.name != parts[i]) return false;
        // Reaching the first segment ends the check; ancestors above it are not examined.
        return i == 0 || Matches(t.parent, parts, i - 1);
    }

    private static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        // Pre-order traversal: the object itself, then each child's whole subtree in child order.
        foreach (GameObject child in go.transform.Cast<Transform>().SelectMany(c => Tree(c.gameObject))) yield return child;
    }

    private static void Show(GameObject go, int depth)
    {
        // An inactive object hides its whole subtree from the listing.
        if (!go.activeSelf) return;
        var sb = new StringBuilder(new string(' ', depth * 2) + go.name);
        Vector3 p = go.transform.localPosition;
        // Position is printed only when x or y is non-zero; z is never shown.
        if (p.x != 0f || p.y != 0f) sb.AppendFormat(" @({0:0.#}, {1:0.#})", p.x, p.y);
        if (go.transform.localEulerAngles.z != 0f) sb.AppendFormat(" rot={0:0}", go.transform.localEulerAngles.z);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Behaviour b && !b.enabled) sb.AppendFormat(" ({0} off)", c.GetType().Name);
            if (c is Text text) sb.AppendFormat(" \"{0}\"", text.text.TrimEnd().Replace("\n", " | "));
            if (c is InputField field) sb.AppendFormat(" \"{0}\"", field.text);
            if (c is Image image) sb.AppendFormat(" [{0}]{1}", image.sprite == null ? "" : image.sprite.name, Tint(image.color));
            if (c is SpriteRenderer sr) sb.AppendFormat(" [{0}]", sr.sprite == null ? "" : sr.sprite.name);
            if (c is Canvas cv && cv.overrideSorting) sb.AppendFormat(" order={0}", cv.sortingOrder);
            if (c is Renderer r && r.sortingOrder != 0) sb.AppendFormat(" order={0}", r.sortingOrder);
            if (c is Dropdown dd) sb.AppendFormat(" value={0}", dd.value);
            if (c is Animator a && a.CurrentState != null) sb.AppendFormat(" <{0}>", a.CurrentState);
            if (c is SkeletonAnimation s && s.AnimationName != null) sb.AppendFormat(" <{0}>", s.AnimationName);
            if (c is PlayableDirector d) sb.AppendFormat(" <played {0}>", d.plays);
        }
        Console.WriteLine(sb);
        foreach (Transform child in go.transform.Cast<Transform>()) Show(child.gameObject, depth + 1);
    }

    private static string Tint(Color c) { return c == Color.white ? "" : " " + c; }

    /// <summary>A touch: pointer down, pointer up, then the object's Button.onClick.</summary>
    private static void Tap(GameObject go)
    {
        // Down and up each go to the nearest handler up the parent chain. onClick fires only from
        // the tapped object's own enabled Button.
        PointerEventData data = PointerOn(go);
        Raise<IPointerDownHandler>(go, h => h.OnPointerDown(data));
        Raise<IPointerUpHandler>(go, h => h.OnPointerUp(data));
        Button button = go.GetComponent<Button>();
        if (button != null && button.enabled) Catch(() => button.onClick.Invoke());
    }

    private static PointerEventData PointerOn(GameObject go)
    {
        return new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = go } };
    }

    private static void Drag(GameObject go, float dx, float dy)
    {
        PointerEventData data = PointerOn(go);
        Raise<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
        // The drag is split into five equal steps, each running a frame. For example, dx 100 moves
        // the pointer 20 per step. OnMouseDrag goes only to the object's own components.
        for (int i = 0; i < 5; i++)
        {
            Input.mousePosition = Input.mousePosition + new Vector3(dx / 5f, dy / 5f, 0f);
            Engine.Frame();
            Raise<IDragHandler>(go, h => h.OnDrag(data));
            foreach (Component c in go.GetComponents<Component>()) Engine.Send(c, "OnMouseDrag");
        }
        Raise<IEndDragHandler>(go, h => h.OnEndDrag(data));
    }

    /// <summary>On the first component, from the object upward, that implements the handler.</summary>
    private static void Raise<T>(GameObject go, Action<T> call) where T : class
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            // GetComponent returns one handler per object, and the search stops at the first
            // object that has one.
            T handler = t.gameObject.GetComponent<T>();
            if (handler != null) { Catch(() => call(handler)); return; }
        }
    }

    private static void Call(GameObject go, string target, object[] args)
    {
        string[] parts = target.Split('.');
        Component c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == parts[0]);
        if (c == null) throw new ArgumentException(go.name + " has no " + parts[0]);
        // Picks the first public method with that name and parameter count. If none matches, First
        // throws, and the caller's Catch logs it. ChangeType then converts each argument, for
        // example an int 2 to a float parameter.
        MethodInfo m = c.GetType().GetMethods().First(mi => mi.Name == parts[1] && mi.GetParameters().Length == args.Length);
        object[] converted = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray();
        Catch(() => m.Invoke(c, converted));
    }

    private static void Catch(Action a)
    {
        try { a(); }
        catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
    }
}
