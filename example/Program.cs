// The example does Unity's part: it builds the three scenes, runs the frame loop and hands a
// player's clicks and the car's triggers to the scripts, one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// One frame lasts 0.02 s, so "wait 1" runs 50 frames. A wait is rounded to whole frames, so
    /// "wait 0.1" runs 5 and "wait 2.1" runs 105.
    /// </summary>
    const double FrameTime = 1.0 / 50;
    /// <summary>
    /// These are names of GameObject fields whose placeholders start hidden, like closed panels.
    /// Placeholder checks every GameObject name against this list.
    /// </summary>
    static readonly string[] popups = { "settings_panel", "privacy_panel", "rating_panel", "more_g", "buy_panel", "money_panel" };
    // Each array is as long as the scripts' highest index plus one; the rest are per level, 1 to 20.
    static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
    {
        ["controller"] = 7, ["smof"] = 2, ["st_btn"] = 2, ["tuning"] = 6, ["skybox"] = 7, ["wheather"] = 4,
    };

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // MethodInfo.Invoke wraps a script's exception in a TargetInvocationException, so
                // the inner message is printed. A bad command, such as one missing a word, prints
                // its own message, and the loop goes on with the next line.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
        }
        // The prefs file is written here, after input ends, and otherwise only if a script saves.
        PlayerPrefs.Save();
    }

    /// <summary>Registers the scenes by build index and name, and loads the first.</summary>
    public static void Start()
    {
        // The inner call runs first. It puts load on a new object named "load", and showad is then
        // added to that same object.
        Engine.AddScene(0, "Loading", () => Script(typeof(showad), Script(typeof(load)).gameObject));
        Engine.AddScene(1, "Menu", () =>
        {
            var menu = (menu_manager)Script(typeof(menu_manager));
            // Level_manager goes onto the placeholder just made for menu_manager's Level_Menu
            // field, so "click Level_Menu" reaches it.
            Script(typeof(Level_manager), menu.Level_Menu);
            Script(typeof(PhoneMenu));
        });
        Engine.AddScene(2, "Gameplay", () =>
        {
            var setup = (Intializer)Script(typeof(Intializer));
            // The finish script sits on the Intializer's "complete" placeholder, so a trigger
            // command names "complete" to reach it.
            Script(typeof(Complete_Dectector), setup.complete);
            Script(typeof(Fall_Detector));
            // The car is tagged Driver and carries a Collider for the trigger scripts to receive.
            // stuck_spot supplies a collider tagged stucker.
            var car = new GameObject("car") { tag = "Driver" };
            car.AddComponent<Collider>();
            car.AddComponent<stucker>();
            new GameObject("stuck_spot") { tag = "stucker" }.AddComponent<Collider>();
        });
        // Engine.Start also resets timeScale and volume, so calling Start again begins a fresh run
        // while PlayerPrefs keep their values.
        Engine.Start(0);
    }

    public static void Run(string line)
    {
        // An empty or all-space line leaves no words. FirstOrDefault then gives null, which does
        // nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // Each frame advances scaled time by 0.02 times timeScale. While timeScale is
                // tiny, waited seconds barely move WaitForSeconds coroutines.
                for (var frames = Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            case "click":
                Click(words[1], words[2], words.ElementAtOrDefault(3));
                break;
            case "enter":
            case "stay":
            case "exit":
                var target = Find(words[1]);
                var other = Find(words[2]);
                if (target != null && other != null)
                {
                    // The verb picks the message: "enter" becomes OnTriggerEnter, and "stay"
                    // becomes OnTriggerStay. It goes to the first object's scripts with the second
                    // object's Collider, then one frame runs. If either object is missing, Find
                    // has printed why and no frame runs.
                    target.SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), other.GetComponent<Collider>());
                    Engine.Frame(FrameTime);
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>What a button's OnClick does: the public method of a script on an active object.</summary>
    static void Click(string objectName, string methodName, string argument)
    {
        var target = Find(objectName);
        if (target == null)
        {
            return;
        }
        // GetMethod without flags sees only public methods, so the first script with a public
        // method of that name gets the click.
        var script = target.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(methodName) != null);
        if (script == null)
        {
            Console.WriteLine(objectName + " has no method " + methodName);
            return;
        }
        var method = script.GetType().GetMethod(methodName);
        // An int parameter is parsed from the argument and throws without one. A GameObject
        // parameter is looked up among all scene objects, hidden ones included, so "click
        // PhoneMenu SetTrue settings_panel" reaches a hidden panel. Any other parameter gets the
        // string.
        method.Invoke(script, method.GetParameters().Select(p =>
            p.ParameterType == typeof(int) ? int.Parse(argument)
            : p.ParameterType == typeof(GameObject) ? Engine.Objects.FirstOrDefault(o => o.name == argument)
            : (object)argument).ToArray());
        // One frame after the click lets new scripts Start, one-frame coroutines go on, and a
        // requested scene load.
        Engine.Frame(FrameTime);
    }

    static GameObject Find(string name)
    {
        var found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no active object " + name);
        }
        return found;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName + ", timeScale " + Number(Time.timeScale) + ", volume " + Number(AudioListener.volume));
        // Each active object prints one line, in creation order. Children of hidden objects are
        // left out.
        foreach (var shown in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var parts = new List<string>();
            if (shown.GetComponent<Text>() is Text text)
            {
                parts.Add("\"" + text.text + "\"");
            }
            if (shown.GetComponent<Button>() is Button button)
            {
                parts.Add("button " + (button.interactable ? "on" : "off"));
            }
            // Button.image is never null, so an object with a Button reports the button's image
            // and never an Image component.
            var image = shown.GetComponent<Button>()?.image ?? shown.GetComponent<Image>();
            if (image?.sprite != null)
            {
                parts.Add("sprite " + image.sprite.name);
            }
            var place = shown.transform.position;
            // A position at the origin is left out, so a Transform placeholder of index 0 shows no
            // "at" part.
            if (place.x != 0 || place.y != 0 || place.z != 0)
            {
                parts.Add("at (" + Number(place.x) + ", " + Number(place.y) + ", " + Number(place.z) + ")");
            }
            Console.WriteLine(shown.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
        }
    }

    static string Number(float value)
    {
        // The invariant culture prints the same digits in any locale, such as 1E-06 for a tiny
        // timeScale.
        return value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Adds a script to its object and fills its public fields as a scene would.</summary>
    static MonoBehaviour Script(Type type, GameObject holder = null)
    {
        // With no holder, the script gets a new object named after its type, such as
        // "menu_manager", which click commands name.
        var script = (MonoBehaviour)(holder ?? new GameObject(type.Name)).AddComponent(type);
        foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Placeholders are children of the script's object, so they are active only while it
            // is.
            var parent = script.transform;
            if (field.Name == "road_network")
            {
                // Prefabs are not shown: they wait under a hidden holder, and their clones show.
                parent = new GameObject("prefabs").transform;
                parent.gameObject.SetActive(false);
            }
            if (field.FieldType.IsArray)
            {
                var element = field.FieldType.GetElementType();
                // A field starting with "stars" gets 3 elements, checked first; "controller" gets
                // 7; an unlisted field gets 21, from name[0] to name[20].
                var items = Array.CreateInstance(element, field.Name.StartsWith("stars") ? 3 : lengths.GetValueOrDefault(field.Name, 21));
                for (var i = 0; i < items.Length; i++)
                {
                    items.SetValue(Placeholder(element, field.Name + "[" + i + "]", parent, i), i);
                }
                field.SetValue(script, items);
            }
            else if (typeof(Object).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(script, Placeholder(field.FieldType, field.Name, parent, 0));
            }
        }
        return script;
    }

    /// <summary>A blank object named after its field; a Transform stands at x = its place.</summary>
    static Object Placeholder(Type type, string name, Transform parent, int place)
    {
        // Sprites and Materials get no scene object. Their name, such as "smof[1]", is what show
        // prints after "sprite".
        if (type == typeof(Sprite) || type == typeof(Material))
        {
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        var placeholder = new GameObject(name);
        placeholder.transform.parent = parent;
        if (type == typeof(GameObject))
        {
            // Popups and names from stars fields, such as "stars[2]" or "stars_11[1]", start
            // hidden.
            placeholder.SetActive(!popups.Contains(name) && !name.StartsWith("stars"));
            return placeholder;
        }
        if (type == typeof(Transform))
        {
            // Element 3 of a Transform array stands at (3, 0, 0); a single Transform field stands
            // at the origin.
            placeholder.transform.position = new Vector3(place, 0, 0);
            return placeholder.transform;
        }
        // Any other component type, such as Text, becomes a fresh component on its own named
        // object.
        return placeholder.AddComponent(type);
    }
}
