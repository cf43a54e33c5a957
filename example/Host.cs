using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the player's actions, one line each, and runs the engine's frames in between.
/// </summary>
public class Host
{
    /// <summary>Frames run after each action, so what it started can show.</summary>
    const int Settle = 5;
    string scene;
    public bool Quit { get; private set; }

    public Host()
    {
        Scenes.Register();
        Engine.Boot("Screen_Init");
        Application.quitting += () => Quit = true;
        Announce();
    }

    public void Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string verb = words[0], rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (verb)
            {
                case "": return;
                case "show": Show(); return;
                case "wait": Run(Seconds(args[0])); return;
                case "key":
                    var key = Enum.Parse<KeyCode>(args[0], true);
                    Input.Press(key);
                    Run(args.Length > 1 ? Seconds(args[1]) : 1);
                    Input.Release(key);
                    break;
                case "click":
                    var button = Find<Button>(rest);
                    EventSystem.current.currentSelectedGameObject = button.gameObject;
                    button.onClick.Invoke();
                    break;
                case "type":
                    Find<InputField>(args[0]).text = rest.Length > args[0].Length ? rest.Substring(args[0].Length + 1) : "";
                    break;
                case "toggle": Find<Toggle>(rest).isOn ^= true; break;
                case "select": Find<Dropdown>(args[0]).value = int.Parse(args[1]); break;
                case "slide": Find<Slider>(args[0]).value = float.Parse(args[1], CultureInfo.InvariantCulture); break;
                default: Console.WriteLine("unknown action: " + verb); return;
            }
        }
        catch (Exception e) when (e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine(e.Message);
            return;
        }
        Run(Settle);
    }

    static int Seconds(string s) => Math.Max(1, (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) / Engine.FrameLength));

    void Run(int frames)
    {
        for (int i = 0; i < frames && !Quit; i++)
        {
            Engine.Frame();
            Announce();
        }
    }

    void Announce()
    {
        if (scene == SceneManager.GetActiveScene().name) return;
        scene = SceneManager.GetActiveScene().name;
        Console.WriteLine($"== {scene} ==");
    }

    /// <summary>The active objects, depth first in the order they were made.</summary>
    static IEnumerable<GameObject> Active() =>
        Engine.Roots.ToList().SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);

    static string Label(GameObject go) =>
        go.transform.childCount > 0 ? go.transform.GetChild(0).GetComponent<Text>()?.text : null;

    /// <summary>
    /// The first active one named so, or labelled so by its first child's Text, or whose label
    /// holds the words; "Parent/Name" looks only under an object named Parent.
    /// </summary>
    static T Find<T>(string path) where T : Component
    {
        string[] parts = path.Split('/');
        string name = parts[^1];
        var all = Active().Where(go => go.GetComponent<T>() != null &&
            parts.SkipLast(1).All(p => Ancestors(go).Any(a => a.name == p))).ToList();
        GameObject found = all.FirstOrDefault(go => go.name == name) ?? all.FirstOrDefault(go => Label(go) == name)
            ?? all.FirstOrDefault(go => name != "" && Label(go)?.Contains(name) == true);
        if (found == null) throw new InvalidOperationException($"no {typeof(T).Name} '{path}' here");
        return found.GetComponent<T>();
    }

    static IEnumerable<GameObject> Ancestors(GameObject go)
    {
        for (Transform t = go.transform.parent; t != null; t = t.parent) yield return t.gameObject;
    }

    static void Show()
    {
        foreach (GameObject go in Active())
        {
            bool isLabel = go.transform.parent?.GetComponent<Button>() != null && go.transform.GetSiblingIndex() == 0;
            if (go.GetComponent<Text>() is Text text && !isLabel) Console.WriteLine($"{go.name}: {text.text}");
            if (go.GetComponent<InputField>() is InputField input) Console.WriteLine($"[input] {go.name}: {input.text}");
            if (go.GetComponent<Dropdown>() is Dropdown d) Console.WriteLine($"[dropdown] {go.name}: {d.value} {d.options[d.value].text}");
            if (go.GetComponent<Toggle>() is Toggle toggle) Console.WriteLine($"[toggle] {go.name}: {(toggle.isOn ? "on" : "off")}");
            if (go.GetComponent<Slider>() is Slider slider) Console.WriteLine($"[slider] {go.name}: {slider.value.ToString(CultureInfo.InvariantCulture)}");
            if (go.GetComponent<Image>() is Image image) Console.WriteLine($"[image] {go.name}: {image.sprite?.name}");
            if (go.GetComponent<Button>() != null) Console.WriteLine($"[button] {go.name}" + (Label(go) is string label ? $" \"{label}\"" : ""));
        }
    }
}
