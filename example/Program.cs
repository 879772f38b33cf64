// The start: does the host's part that Unity plays for the game's scripts. It builds the scenes, runs
// frames on the stand-in engine and turns typed lines into the player's input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Game
{
    public static void Start(string saveFolder)
    {
        // Invariant culture makes numbers formatted with ToString, such as the fill and alpha that
        // show prints, use a dot as decimal separator on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // This must come before anything reads PlayerPrefs: the setter creates the folder, and
        // PlayerPrefs reloads its store from PlayerPrefs.json whenever this path differs from the
        // one it last read.
        Application.persistentDataPath = saveFolder;
        Scenes.Register();
        Engine.Clear();
        SceneManager.LoadScene("1");
        Engine.Run(0);
    }

    public static void Command(string line)
    {
        // The line splits into at most three parts: command, first argument and the rest of the
        // line, so "type Count 12" gives "type", "Count" and "12"; a blank line gives no words and
        // falls to the help text.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string arg = words.Length > 1 ? words[1] : null;
        string rest = words.Length > 2 ? words[2] : null;
        switch (command)
        {
            case "scene":
                SceneManager.LoadScene(arg);
                break;
            case "click":
                // The rest splits once more into a member name and one argument, so "click TARGET
                // METHOD 5" calls METHOD with "5"; with no rest the member name is empty, so no
                // member matches.
                string[] member = (rest ?? "").Split(' ', 2);
                Click(arg, member[0], member.ElementAtOrDefault(1));
                break;
            case "type":
                InputField field = GameObject.Find(arg ?? "")?.GetComponent<InputField>();
                if (field == null)
                {
                    Console.WriteLine("No input field " + arg);
                    return;
                }
                field.text = rest ?? "";
                // Raising onEndEdit stands for the player finishing the edit, so listeners such as
                // the hangar's Count handler run with the new text.
                field.onEndEdit.Invoke(field.text);
                break;
            case "key":
                if (!Enum.TryParse(arg, true, out KeyCode key))
                {
                    Console.WriteLine("No key " + arg);
                    return;
                }
                Input.Press(key);
                break;
            case "wait":
                // "wait 2.5" runs 2.5 seconds of frames, and AllowThousands also lets "1,000"
                // through as 1000.
                if (!float.TryParse(arg, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float seconds))
                {
                    Console.WriteLine("Not a number of seconds: " + arg);
                    return;
                }
                Engine.Run(seconds);
                // This returns without the single frame below, since Run has already advanced
                // time.
                return;
            case "show":
                // Only root transforms start a walk; Show visits their children itself, so each
                // object prints once.
                foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                {
                    Show(root, 0);
                }
                return;
            default:
                Console.WriteLine("Commands: scene NAME | click TARGET METHOD [ARG] | type FIELD TEXT | key K | wait SECONDS | show");
                return;
        }
        // scene, click, type and key end with one frame, which builds a pending scene and lets
        // scripts see a pressed key; show, help and rejected input return before it and leave the
        // game where it was.
        Engine.Run(0);
    }

    // what a button does: a public method, or a property's setter, of the active script named by its type or object
    static void Click(string target, string member, string arg)
    {
        // Scripts match by class name or by their object's name, in FindObjectsOfType order; the
        // first whose type has the member is used, and only that one.
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.GetType().Name == target || s.name == target))
        {
            // A property name falls back to its setter, so "click TARGET PROP 5" assigns the
            // property.
            MethodInfo method = script.GetType().GetMethod(member) ?? script.GetType().GetProperty(member)?.SetMethod;
            if (method == null)
            {
                continue;
            }
            try
            {
                // Every parameter is converted from the same single argument, and a method without
                // parameters gets none; a missing argument for a value-type parameter throws
                // InvalidCastException, which the second handler below reports.
                object[] args = method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by the script itself is unwrapped and printed, as Unity's
                // console would show it.
                Debug.Log(e.InnerException);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                Console.WriteLine(member + " takes no \"" + arg + "\"");
            }
            // The loop stops after the first script that has the member, whether or not the call
            // succeeded.
            return;
        }
        Console.WriteLine("Nothing active answers " + target + " " + member);
    }

    static void Show(Transform t, int depth)
    {
        // An inactive object is left out along with all its children.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        var shows = new List<string>();
        Text text = t.GetComponent<Text>();
        if (text != null)
        {
            shows.Add("\"" + text.text + "\"");
        }
        Image image = t.GetComponent<Image>();
        if (image != null)
        {
            // Alpha comes from the object's CanvasRenderer and reads 1 when there is none; a fill
            // of 0.33333 prints as 0.333.
            float alpha = t.GetComponent<CanvasRenderer>()?.GetAlpha() ?? 1;
            shows.Add("sprite " + (image.sprite?.name ?? "none") + ", fill " + image.fillAmount.ToString("0.###") + ", alpha " + alpha.ToString("0.##"));
        }
        SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            shows.Add("sprite " + (sprite.sprite?.name ?? "none"));
        }
        AudioSource audio = t.GetComponent<AudioSource>();
        if (audio != null && audio.isPlaying)
        {
            shows.Add("playing " + audio.clip?.name);
        }
        // Each level indents by two spaces, so a child of a root starts with two spaces and its
        // own child with four.
        Console.WriteLine(new string(' ', 2 * depth) + t.name + (shows.Count > 0 ? ": " + string.Join("; ", shows) : ""));
        foreach (Transform child in t)
        {
            Show(child, depth + 1);
        }
    }
}

static class Program
{
    static void Main(string[] args)
    {
        // The first argument, if given, is the save folder; otherwise the folder is .casesimulator
        // in the user's home folder.
        Game.Start(args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".casesimulator"));
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        string line;
        // Input is read until it ends, so a file of commands can be piped in.
        while ((line = Console.ReadLine()) != null)
        {
            Game.Command(line);
        }
        // PlayerPrefs are written to disk only here, after input ends.
        PlayerPrefs.Save();
    }
}
