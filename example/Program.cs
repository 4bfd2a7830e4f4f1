// The example: a console host doing the engine's part for one scene of all nine scripts, run from
// typed commands, one a line (README.md lists them).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

var scene = DemoScene.Build();
int loadsShown = 0;

// An object of the scene by name, or else a clone such as Mage.Bullet(Clone).
GameObject Named(string name)
{
    // The dictionary also finds inactive and destroyed objects; the GameObject.Find fallback finds
    // only active ones, and null comes back when neither matches.
    return scene.TryGetValue(name, out var obj) ? obj : GameObject.Find(name);
}

void Frames(float seconds)
{
    // Seconds become whole frames of FrameTime, so wait 1 runs 50 frames.
    for (int frame = 0; frame < Math.Round(seconds / Host.FrameTime); frame++)
    {
        Host.Step();
        // Reporting after every frame prints a load in the frame that asked for it.
        ReportLoads();
    }
}

void ReportLoads()
{
    // Prints only the entries added since the last call.
    for (; loadsShown < SceneManager.requested.Count; loadsShown++)
    {
        Console.WriteLine("scene " + SceneManager.requested[loadsShown] + " is loaded");
    }
}

string Format(object value)
{
    // An AudioMixer is shown through its parameter map, and the last case uses the invariant
    // culture so that a float prints with a point.
    switch (value)
    {
        case null: return "null";
        case GameObject obj: return obj.name;
        case Component component: return component.gameObject.name;
        case AudioMixer mixer: return Format(mixer.parameters);
        case IDictionary map: return "{" + string.Join(", ", map.Keys.Cast<object>().Select(k => k + "=" + Format(map[k]))) + "}";
        case string text: return "\"" + text + "\"";
        default: return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}

string Show(GameObject obj)
{
    // A destroyed object keeps its last active flag, so destroyed is checked first.
    var state = obj.destroyed ? "destroyed" : obj.activeSelf ? "active" : "inactive";
    var parts = obj.GetComponents<Component>().Select(component =>
    {
        var type = component.GetType();
        var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Select(f => f.Name + "=" + Format(f.GetValue(component)));
        // DeclaredOnly leaves out inherited properties such as gameObject and transform; the
        // fields include static ones, so a static flag shows on every instance.
        var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(p => p.Name + "=" + Format(p.GetValue(component)));
        return type.Name + " {" + string.Join(", ", fields.Concat(properties)) + "}";
    });
    return obj.name + ": " + state + "; " + string.Join("; ", parts);
}

string line;
while ((line = Console.ReadLine()) != null)
{
    // A name with a space in it, such as "Main Camera", stays one word.
    var joined = scene.Keys.Where(k => k.Contains(' ')).Aggregate(line, (l, k) => l.Replace(k, k.Replace(' ', '\0')));
    var words = joined.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => w.Replace('\0', ' ')).ToArray();
    if (words.Length == 0)
    {
        continue;
    }
    if (words[0] == "pref" && words.Length == 3 && int.TryParse(words[2], out int saved))
    {
        PlayerPrefs.SetInt(words[1], saved);
    }
    else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
    {
        Frames(seconds);
    }
    else if (words[0] == "show" && words.Length == 2 && Named(words[1]) is GameObject shown)
    {
        Console.WriteLine(Show(shown));
    }
    else if (words.Length == 1 && words[0].All(c => char.IsUpper(c) && Enum.IsDefined(typeof(KeyCode), c.ToString())))
    {
        var keys = words[0].Select(c => Enum.Parse<KeyCode>(c.ToString())).ToList();
        keys.ForEach(Host.Press);
        // Press and Release take effect in the next Step, and the end of that frame clears them,
        // so each key is down for exactly one frame and up in the one after.
        Frames(Host.FrameTime);
        keys.ForEach(Host.Release);
        Frames(Host.FrameTime);
    }
    else if (words.Length >= 2 && words.Length <= 3 && Named(words[0]) is GameObject target)
    {
        object argument = null;
        if (words.Length == 3)
        {
            // A number becomes an int, a scene object's name becomes its Collider2D as a trigger
            // contact, and anything else stays the raw string.
            argument = int.TryParse(words[2], out int number) ? number : Named(words[2]) is GameObject other ? other.GetComponent<Collider2D>() : words[2];
        }
        // Runs at once, outside the frame loop, and only on an active object.
        target.SendMessage(words[1], argument);
        // A load requested by the message prints now, though the scene's objects are removed only
        // at the end of the next Step.
        ReportLoads();
    }
    else
    {
        Console.WriteLine("unknown: " + line);
    }
}
