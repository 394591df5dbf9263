// The host's part of the engine for the example and the tests: the buttons of the scenes and the
// commands that stand for the player's mouse, keys and waiting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A clickable thing of a scene for the commands: Press checks the object's name and shown state,
/// then runs the matching handler; a null handler does nothing.
/// </summary>
public class Button
{
    public GameObject gameObject;
    public Action click, hover, leave;
}

public static class Host
{
    /// <summary>
    /// Holds only the current scene's buttons; each scene builder clears it before adding its own.
    /// </summary>
    public static readonly List<Button> buttons = new List<Button>();
    /// <summary>
    /// Set when Application.quitting fires; Program stops reading commands once it is true.
    /// </summary>
    public static bool quit;

    /// <summary>
    /// Runs before Host is first used, so the scene builders are registered before Start asks for a
    /// scene by name.
    /// </summary>
    static Host() {
        Scenes.Register();
        Application.quitting += () => quit = true;
    }

    /// <summary>Seeds Random when a seed is given and opens the start screen.</summary>
    public static void Start(int? seed) {
        if (seed != null) UnityEngine.Random.InitState(seed.Value);
        quit = false;
        // LoadScene only records the name; the Frame below destroys any old objects and builds the
        // scene.
        SceneManager.LoadScene("Start Screen");
        Engine.Frame();
    }

    /// <summary>Runs one command, then one frame (wait N runs N); returns what the command says.</summary>
    public static string Do(string line) {
        // Splits once, so click Crop Profit 0 gives the command click and the name Crop Profit 0.
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1] : "";
        string reply = "";
        switch (words[0]) {
            case "click": reply = Press(name, b => b.click, "OnMouseDown"); break;
            case "hover": reply = Press(name, b => b.hover, "OnMouseEnter"); break;
            case "leave": reply = Press(name, b => b.leave, "OnMouseExit"); break;
            case "key":
                // The key counts as down only during the Frame below, which clears it at its end.
                if (Enum.TryParse(name, out KeyCode key)) Input.keyDown = key;
                else reply = "no key " + name;
                break;
            case "scroll": Input.scrollWheel = float.Parse(name, CultureInfo.InvariantCulture); break;
            case "wait":
                // Runs N - 1 frames here and the last one below, so wait 3 runs three frames; wait
                // 0 or 1 runs one.
                for (int i = 1; i < int.Parse(name); i++) Engine.Frame();
                break;
            case "show": reply = name == "" ? ShowAll() : Show(name); break;
            default: reply = "commands: click, hover, leave NAME; key Escape; scroll N; wait N; show [NAME]"; break;
        }
        Engine.Frame();
        return reply;
    }

    /// <summary>The shown one of that name, else any.</summary>
    static T Find<T>(IEnumerable<T> all, Func<T, GameObject> of, string name) =>
        all.Where(x => of(x).name == name).OrderBy(x => of(x).activeInHierarchy ? 0 : 1).FirstOrDefault();

    /// <summary>
    /// A button of that name wins over any other object, and Find prefers a shown one, so of the
    /// two Back buttons the one on the open page is pressed. A hidden match is refused. Other
    /// objects get the mouse message, such as OnMouseDown, sent to their components. Buttons are
    /// refused while UIDisabler is shown.
    /// </summary>
    static string Press(string name, Func<Button, Action> call, string message) {
        Button button = Find(buttons, b => b.gameObject, name);
        GameObject target = button?.gameObject ?? Find(Engine.objects, o => o, name);
        if (target == null) return "no " + name;
        if (!target.activeInHierarchy) return name + " is hidden";
        if (button == null) {
            target.SendMessage(message);
            return "";
        }
        GameObject disabler = Find(Engine.objects, o => o, "UIDisabler");
        if (disabler != null && disabler.activeInHierarchy) return name + " is blocked";
        call(button)?.Invoke();
        return "";
    }

    /// <summary>
    /// Lists hidden objects too; the colour comes from a SpriteRenderer if there is one, else from
    /// an Image.
    /// </summary>
    static string Show(string name) {
        var lines = Engine.objects.Where(o => o.name == name).Select(o => {
            string s = o.name + ": " + (o.activeInHierarchy ? "shown" : "hidden") + " at " + o.transform.position;
            Color? colour = o.GetComponent<SpriteRenderer>()?.color ?? o.GetComponent<Image>()?.color;
            if (colour != null) s += ", colour " + colour;
            if (o.GetComponent<Image>()?.sprite != null) s += ", sprite " + o.GetComponent<Image>().sprite.name;
            if (o.GetComponent<TMP_Text>() != null) s += ", text: " + o.GetComponent<TMP_Text>().text;
            return s;
        }).ToList();
        return lines.Count > 0 ? string.Join("\n", lines) : "no " + name;
    }

    static string ShowAll() {
        var lines = new List<string>();
        // Takes the first camera in the object list; an object without a text component fails the
        // length test and is left out.
        Camera camera = Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        if (camera != null) lines.Add("camera at " + camera.transform.position + ", field of view " + camera.fieldOfView);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<TMP_Text>()?.text.Length > 0)) {
            lines.Add(o.name + ": " + o.GetComponent<TMP_Text>().text);
        }
        return string.Join("\n", lines);
    }
}
