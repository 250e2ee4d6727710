// The example does the engine's part: it loads a scene, runs the frames, and delivers the
// clicks, keys, inspector values and triggers typed on standard input to the game's scripts.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Open("playerprefs.txt");
        Start(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.Start(scene);
    }

    public static void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        KeyCode key;
        float seconds;
        GameObject target;
        switch (words[0] + "/" + (words.Length - 1))
        {
            case "click/2":
                if ((target = Found(words[1])) != null) target.SendMessage(words[2]);
                Engine.End();
                break;
            case "key/1":
                if (Enum.TryParse(words[1], out key)) Engine.Key(key);
                else Console.WriteLine("No key " + words[1]);
                break;
            case "wait/1":
                if (float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Wait(seconds);
                else Console.WriteLine("Not a number of seconds: " + words[1]);
                break;
            case "set/4":
                if ((target = Found(words[1])) != null) Set(target, words[2], words[3], words[4]);
                break;
            case "enter/2":
                GameObject other = Found(words[2]);
                if ((target = Found(words[1])) != null && other != null) target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                Engine.End();
                break;
            case "show/0":
                Show();
                break;
            default:
                Console.WriteLine("Unknown command: " + line.Trim());
                break;
        }
    }

    static GameObject Found(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("No active object " + name);
        return go;
    }

    /// <summary>The inspector: sets a field or property of one of the object's components.</summary>
    static void Set(GameObject go, string component, string member, string value)
    {
        Component target = null;
        foreach (Component c in go.GetComponents<Component>()) if (c.GetType().Name == component) target = c;
        FieldInfo field = target == null ? null : target.GetType().GetField(member);
        PropertyInfo property = target == null ? null : target.GetType().GetProperty(member);
        Type type = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
        if (type == null)
        {
            Console.WriteLine("No member " + component + "." + member + " on " + go.name);
            return;
        }
        object parsed;
        try
        {
            if (type == typeof(Vector3))
            {
                string[] xyz = value.Split(',');
                parsed = new Vector3(Number(xyz[0]), Number(xyz[1]), Number(xyz[2]));
            }
            else if (type == typeof(string)) parsed = value;
            else parsed = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            Console.WriteLine("Not a value for " + member + ": " + value);
            return;
        }
        if (field != null) field.SetValue(target, parsed);
        else property.SetValue(target, parsed);
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>The renderer: what each active object shows.</summary>
    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in Engine.objects)
        {
            if (!go.activeInHierarchy) continue;
            string shows = "";
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is UILabel) shows += " label \"" + ((UILabel)c).text + "\" " + ((UILabel)c).color;
                if (c is Text) shows += " text \"" + ((Text)c).text + "\"";
                if (c is UITexture) shows += " texture " + Name(((UITexture)c).mainTexture);
                if (c is Image) shows += " sprite " + Name(((Image)c).sprite);
                if (c is TweenAlpha) shows += " alpha " + Math.Round(((TweenAlpha)c).value, 2);
                if (c is TweenScale) shows += " scale " + c.transform.localScale;
                if (c is Collider && !((Collider)c).enabled) shows += " collider off";
                if (c is Camera && !((Camera)c).enabled) shows += " camera off";
                if (c is AudioSource && ((AudioSource)c).enabled && ((AudioSource)c).isPlaying) shows += " audio playing";
            }
            if (shows != "") Console.WriteLine(Path(go.transform) + ":" + shows);
        }
    }

    static string Name(UnityEngine.Object asset) { return asset == null ? "none" : asset.name; }

    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
