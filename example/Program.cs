// The example host: it does the Unity player's part for the scripts and no more. It makes each
// scene's objects as its scene file would, runs frames, and hands the button clicks typed in to the
// open scene's script.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 0.02f;
    const int Rods = 3;
    // The arrays that are not one item a mode.
    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
    {
        { "BoatFishesLevel", 6 }, { "Skybox", 3 }, { "_objectives", 8 }, { "Player", Rods }, { "GamePlayControls", Rods }, { "WalkPlayer", Rods }
    };
    // The open scene's script, which the clicks go to.
    public static MonoBehaviour script;

    static Program()
    {
        Engine.Scenes.Add(("Menu", () => script = null));
        Engine.Scenes.Add(("GamePlay", () => script = Build<GameManager>()));
        Engine.Scenes.Add(("GameOverScene", () => script = Build<GameOverControl>()));
    }

    public static void Main(string[] args)
    {
        Start(args);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Command(line);
        }
    }

    // The game's first scene holds the AdsManager; then the scene to open.
    public static void Start(string[] args)
    {
        new GameObject("AdsManager").AddComponent<AdsManager>();
        Open(args);
    }

    // Opens a scene (GamePlay when none is named) after the state that the scene before would leave:
    // Key=Value sets the GameConstants field of that name, else a PlayerPref.
    public static void Open(string[] args)
    {
        var scene = args.Length > 0 && !args[0].Contains('=') ? args[0] : "GamePlay";
        foreach (var pair in args.Where(a => a.Contains('=')).Select(a => a.Split('=', 2)))
        {
            var field = typeof(GameConstants).GetField(pair[0]);
            if (field != null)
            {
                field.SetValue(null, Convert.ChangeType(pair[1], field.FieldType));
            }
            else if (int.TryParse(pair[1], out var number))
            {
                PlayerPrefs.SetInt(pair[0], number);
            }
            else
            {
                PlayerPrefs.SetString(pair[0], pair[1]);
            }
        }
        Engine.Open(Engine.IndexOf(scene));
        Engine.RunFrame(Frame);
        Show();
    }

    // `wait SECONDS` runs frames for that long; any other word clicks the button of that name, with an int argument where one is given.
    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        var shown = script;
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out var seconds))
        {
            for (int frames = (int)Math.Round(seconds / Frame); frames > 0; frames--)
            {
                Engine.RunFrame(Frame);
            }
        }
        else
        {
            var button = script?.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            var arguments = words.Skip(1).Select(w => int.TryParse(w, out var n) ? (object)n : null).ToArray();
            if (button == null || button.GetParameters().Length != arguments.Length || arguments.Contains(null))
            {
                Console.WriteLine($"No button '{line}' in {Application.loadedLevelName}");
                return;
            }
            button.Invoke(script, arguments);
            Engine.RunFrame(Frame);
        }
        if (script != shown)
        {
            // A new scene: its first frame, where its Start runs, is what a player sees.
            Engine.RunFrame(Frame);
        }
        Show();
    }

    // What a player would see.
    static void Show()
    {
        Console.WriteLine($"== {Application.loadedLevelName}, timeScale {Time.timeScale}");
        Console.WriteLine("active: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<GameObject>().Select(o => o.name)));
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine($"{text.gameObject.name}: {text.text}");
        }
        foreach (var image in UnityEngine.Object.FindObjectsOfType<Image>())
        {
            Console.WriteLine($"{image.gameObject.name} fill: {image.fillAmount}");
        }
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.Select(p => $"{p.Key}={p.Value}")));
    }

    // The scene's script with every field that Unity would fill from the scene file.
    static T Build<T>() where T : MonoBehaviour
    {
        var built = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
            {
                field.SetValue(built, Make(field.FieldType, field.Name, 0));
            }
        }
        return built;
    }

    // Panels and groups start hidden but the Gameplay panel; array items stand apart, at their index.
    static object Make(Type type, string name, int index)
    {
        if (type.IsArray)
        {
            var array = Array.CreateInstance(type.GetElementType(), Lengths.GetValueOrDefault(name, 5));
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Make(type.GetElementType(), $"{name}[{i}]", i), i);
            }
            return array;
        }
        if (type == typeof(string))
        {
            return "Objective " + (index + 1);
        }
        if (type == typeof(Material))
        {
            return new Material { name = name };
        }
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(index, 0, 0);
        gameObject.transform.rotation = new Quaternion(0, index, 0, 1);
        if (name == "RewardedBtn")
        {
            gameObject.AddComponent<Animation>();
        }
        gameObject.SetActive(type != typeof(GameObject) || name == "Gameplay");
        return type == typeof(GameObject) ? gameObject : gameObject.AddComponent(type);
    }
}
