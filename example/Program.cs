// The host's part: registers and loads the scenes, runs the frames and turns typed commands into the
// input, contacts, UI clicks and animation events that the engine would deliver (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Title returns its titlescreen, so a lambda wraps it to fit the same void delegate that Level,
// which returns nothing, fits as a method group.
SceneManager.scenes[0] = () => Scenes.Title();
SceneManager.scenes[1] = Scenes.Level;
SceneManager.LoadScene(0);
Engine.Frame(0);

string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    try
    {
        Run(words);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        // Bad numbers, missing words and unknown commands or objects are printed after a '?' and
        // the loop goes on; any other exception ends the program.
        Console.WriteLine("? " + e.Message);
    }
}

static void Run(string[] words)
{
    // The last word is the value or the optional second object; with only one argument it is
    // words[1] itself.
    string last = words[^1];
    switch (words[0])
    {
        case "press": Input.buttons.Add(words[1]); break;
        case "click": Input.mouse = true; break;
        // An axis name may hold spaces: "axis Mouse X 0.5" sets "Mouse X" to 0.5.
        case "axis": Input.axes[string.Join(' ', words[1..^1])] = Number(last); break;
        case "key":
            KeyCode key = Enum.Parse<KeyCode>(words[1]);
            if (last == "on") Input.keys.Add(key); else Input.keys.Remove(key);
            break;
        case "touch":
        case "leave":
            // "touch coin1" has the player touch coin1; "touch coin1 enemy" has the object named
            // enemy touch it instead.
            Engine.Contact(Named(words.Length > 2 ? last : "player"), Named(words[1]), words[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit");
            break;
        case "call": Call(Named(words[1]), words[2], words.Length > 3 ? last : null); break;
        case "pick": Named(words[1]).GetComponent<Dropdown>().value = (int)Number(last); break;
        case "wait":
            // Seconds become frames of 1/60 s: "wait 0.5" runs 30 frames, fewer if the game quits
            // meanwhile.
            for (int i = 0; i < Math.Round(Number(last) * 60) && !Application.quitRequested; i++) Engine.Frame(1 / 60f);
            break;
        // A bare show prints the game's state; "show name" falls through to the next case and
        // inspects that object.
        case "show" when words.Length == 1:
            Console.WriteLine($"scene {SceneManager.loadedScene}, time scale {Time.timeScale}, quality {QualitySettings.GetQualityLevel()}, selected {Show(Button.selected)}");
            break;
        case "show": Inspect(Named(words[1])); break;
        default: throw new ArgumentException("unknown command " + words[0]);
    }
}

static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

// Inactive objects too, as the editor's hierarchy lists them.
static GameObject Named(string name) =>
    Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

// A UI click, a dropdown's change or an animation event: the method of the object's scripts that has it.
static void Call(GameObject target, string method, string argument)
{
    // Components are searched in the order they were added; the first whose type has an instance
    // method of that name, public or private, is the one called.
    foreach (var script in target.GetComponents<Component>())
    {
        MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m == null) continue;
        object[] values = m.GetParameters().Select(p => Argument(p.ParameterType, argument, target)).ToArray();
        try { m.Invoke(script, values); }
        catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        // Only that first match runs; an exception thrown inside it is logged rather than reported
        // as a bad command.
        return;
    }
    throw new ArgumentException($"{target.name} has no {method}");
}

// A number, or the named object's component that the method takes; a contact with the named object for
// the physics messages.
static object Argument(Type type, string argument, GameObject target)
{
    // The cast truncates: "2.7" gives 2.
    if (type == typeof(int)) return (int)Number(argument);
    if (type == typeof(float)) return Number(argument);
    if (type == typeof(Collision)) return new Collision();
    GameObject other = Named(argument);
    if (type == typeof(ControllerColliderHit))
    {
        // The normal points from the other object toward the target, flattened to the ground:
        // target at (0, 0, 0) and other at (3, 4, 0) give (-1, 0, 0).
        Vector3 away = target.transform.position - other.transform.position;
        return new ControllerColliderHit { normal = new Vector3(away.x, 0, away.z).normalized };
    }
    return type == typeof(GameObject) ? other : other.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
}

// The Inspector: position, whether active, and each component's public fields.
static void Inspect(GameObject o)
{
    Transform t = o.transform;
    Console.WriteLine($"{o.name} [{o.tag}] at {t.position} turned {t.eulerAngles}, scale {t.localScale}, parent {Show(t.parent)}, active {o.activeInHierarchy}");
    foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        Console.WriteLine($"  {c.GetType().Name}: " + string.Join(", ",
            c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => $"{f.Name} {Show(f.GetValue(c))}")));
}

// Case order matters: strings and dictionaries are enumerable too, so they come before
// IEnumerable; engine objects print by name, so references between them do not recurse. Floats
// keep up to two decimals: 2.5f prints 2.5 and 3f prints 3.
static string Show(object value) => value switch
{
    null => "none",
    UnityEngine.Object o => o.name,
    string s => '"' + s + '"',
    float f => f.ToString("0.##", CultureInfo.InvariantCulture),
    IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => $"{k} {Show(d[k])}")) + "}",
    IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]",
    _ => value.ToString(),
};
