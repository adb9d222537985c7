// The example: plays the Unity player's part. It builds the scenes the scripts expect (Scenes.cs)
// and runs one command a line from standard input until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        bool playing = Commands.Start(args.Length > 0 ? args[0] : "ads");
        string line;
        while (playing && (line = Console.ReadLine()) != null)
            playing = Commands.Run(line);
    }
}

public static class Commands
{
    public static bool Start(string scene)
    {
        Scenes.Register();
        return Load(scene);
    }

    /// <summary>Loads the scene and plays the frame that loads it and the one that starts it.</summary>
    static bool Load(string scene)
    {
        Application.LoadLevel(scene);
        return PlayerLoop.Run(2 * Time.deltaTime);
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "click": PlayerLoop.Click(Number(1), Number(2)); return PlayerLoop.Run(Time.deltaTime);
                case "scroll": PlayerLoop.Scroll(Number(1), Number(2)); return PlayerLoop.Run(Time.deltaTime);
                case "wait": return PlayerLoop.Run(Number(1));
                case "scene": return Load(words[1]);
                case "touch": Touch(Scenes.Get(words[1]), Scenes.Get(words.Length > 2 ? words[2] : "player")); break;
                case "crash": Crash(Number(1), words.Length > 2 ? Number(2) : 0); break;
                case "tilt": Scenes.Get(words[1]).transform.Rotate(90, 0, 0); break;
                case "show": Show(Scenes.Get(words[1])); break;
                case "prefs":
                    foreach (string key in words.Skip(1))
                        Console.WriteLine(key + " = " + (PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : "(none)"));
                    break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is NullReferenceException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot: " + line + " (no such object, or a number is missing)");
        }
        return true;
    }

    /// <summary>Each object gets OnTriggerEnter, then OnTriggerStay, with each enabled collider of the other.</summary>
    static void Touch(GameObject a, GameObject b)
    {
        Collider[] ofA = Colliders(a), ofB = Colliders(b);
        if (ofA.Length == 0 || ofB.Length == 0)
            return;
        foreach (string message in new[] { "OnTriggerEnter", "OnTriggerStay" })
        {
            foreach (var collider in ofB)
                a.SendMessage(message, collider);
            foreach (var collider in ofA)
                b.SendMessage(message, collider);
        }
    }

    static Collider[] Colliders(GameObject g) => g.GetComponentsInChildren<Collider>().Where(c => c.enabled).ToArray();

    /// <summary>The player's car is hit at that speed, the contact z units along its length.</summary>
    static void Crash(float speed, float z)
    {
        Transform car = Scenes.Get("player").transform;
        var contact = new ContactPoint { point = car.position + car.rotation * new Vector3(0, 0, z) };
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, speed), contacts = new[] { contact } });
    }

    static void Show(GameObject g)
    {
        // Like Unity's, GetComponentsInChildren leaves out inactive objects: an inactive one shows
        // no components.
        var components = g.GetComponentsInChildren<Component>().Where(c => c.gameObject == g).ToList();
        Console.WriteLine($"{g.name} at {g.transform.position} angles {g.transform.eulerAngles} {(components.Count > 0 ? "active" : "inactive")}");
        foreach (var c in components.Where(c => c is not Transform))
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", c.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(c)))));
    }

    static string Text(object value) => value switch
    {
        null => "null",
        string s => s,
        System.Collections.IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
