// The host's part: starts the game, then turns each line of standard input into frames, taps,
// touches and button presses (see the README for the commands).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Scenes.Start first builds the three scenes and runs frame one, so scene 0's scripts have
    /// already started before the first command is read.
    /// </summary>
    public static void Main()
    {
        Scenes.Start();
        string line;
        // Reading stops at the end of input, when ReadLine gives null, or after a script calls
        // Application.Quit. The quit flag is checked first, so no further line is read once it is
        // set.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // An exception from a command is printed as one line, and the loop moves on to the
            // next line. This includes an exception that a script throws inside a frame.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>Runs one command line; # starts a comment.</summary>
    public static void Run(string line)
    {
        // Everything from the first # onward is dropped, and the rest is split on spaces with
        // empty entries removed. For example, "frames 3  # wait" gives ["frames", "3"], and a
        // blank line gives no words.
        var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "frames":
                // A count of zero or less runs no frame. The loop also stops early if a frame
                // quits.
                for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
                break;
            case "send":
                // The optional fourth word is passed as an int if it parses as one, otherwise as a
                // bool. So "2" passes 2 and "true" passes true, while any other word makes
                // bool.Parse throw. Without a fourth word, the argument is null.
                Active(w[1]).SendMessage(w[2], w.Length < 4 ? null : int.TryParse(w[3], out var n) ? n : (object)bool.Parse(w[3]));
                break;
            case "touch":
                Input.SetTouch(int.Parse(w[1]), w[2] == "began" ? TouchPhase.Began : w[2] == "moved" ? TouchPhase.Moved
                    : w[2] == "ended" ? TouchPhase.Ended : throw new ArgumentException("phase: began, moved or ended"), F(w[3]), F(w[4]));
                break;
            case "mouse": Input.mousePosition = new Vector3(F(w[1]), F(w[2])); break;
            case "press": Input.mouseHeld = true; break;
            case "release": Input.mouseHeld = false; break;
            // Input.EndFrame clears the key, so it counts for one frame only.
            case "key": Input.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
            case "tilt": Input.acceleration = new Vector3(F(w[1]), 0, 0); break;
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
            case "move": Active(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])); break;
            case "trigger": Active(w[1]).SendMessage("OnTriggerEnter", Active(w[2]).collider); break;
            case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
            case "show":
                // Unlike the other commands, show also finds inactive objects, and it prints every
                // object with that name.
                var found = Engine.objects.Where(o => o.name == w[1]).ToList();
                if (found.Count == 0) throw new ArgumentException("no object " + w[1]);
                found.ForEach(Show);
                break;
            case "manager": Console.WriteLine("GameManager" + Fields(GameManager.Instance)); break;
            case "prefs":
                foreach (var pref in PlayerPrefs.saved) Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    static float F(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find skips inactive objects, so a command naming a hidden object fails here.
    /// </summary>
    static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static void Show(GameObject o)
    {
        var t = o.transform;
        Console.WriteLine($"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")} position {t.position} angles {t.eulerAngles} scale {t.localScale}");
        // The Transform is already printed in the header line, so it is left out of the component
        // list.
        foreach (var c in o.Components.Where(c => c != t)) Console.WriteLine("  " + c.GetType().Name + Fields(c));
    }

    /// <summary>The public fields and properties of a component's own classes (and Behaviour's enabled).</summary>
    static string Fields(object obj)
    {
        var members = obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object)
                && (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0));
        // Indexers are filtered out above because GetValue would need index arguments.
        return string.Concat(members.Select(m => " " + m.Name + "=" + Text(m is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)m).GetValue(obj))));
    }

    /// <summary>
    /// The string case comes before IEnumerable, so a string is not printed char by char. A
    /// Transform[] prints its names, for example "[DiskFL, DiskFR]".
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        UnityEngine.Object o => o.name,
        string s => s,
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]",
        _ => value.ToString(),
    };
}
