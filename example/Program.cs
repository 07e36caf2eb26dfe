// The example host: plays the engine's part for the game's scripts. It opens the "Menu" scene,
// then takes the player's taps from standard input, one a line, and after each shows what the
// player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start("Menu");
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == string.Empty)
                continue;
            Console.WriteLine("> " + line.Trim());
            Tap(line.Trim());
            Console.WriteLine(Screen());
        }
    }

    /// <summary>
    /// Loads the scene and runs its first frame.
    /// </summary>
    public static void Start(string scene)
    {
        EngineHost.BuildScene = Scenes.Build;
        Application.LoadLevel(scene);
        EngineHost.Frame();
    }

    /// <summary>
    /// "wait S" lets S seconds pass; "Type.Member [argument]" calls that handler on the active
    /// component of that type, as its button would, or a static member (a field is set). One frame
    /// follows.
    /// </summary>
    public static void Tap(string line)
    {
        string head = line.Split(' ')[0];
        string arg = line.Length > head.Length ? line.Substring(head.Length + 1).Trim() : null;
        try
        {
            if (head == "wait")
                EngineHost.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
            else
                Call(head, arg);
        }
        catch (Exception e)
        {
            e = e is TargetInvocationException ? e.InnerException : e;
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
        EngineHost.Frame();
    }

    static void Call(string head, string arg)
    {
        string typeName = head.Split('.')[0], member = head.Substring(typeName.Length).TrimStart('.');
        Type type = typeof(UIManager).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).FirstOrDefault(t => t.Name == typeName);
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        MethodInfo method = type == null ? null : type.GetMethods(all).FirstOrDefault(m => m.Name == member && m.GetParameters().Length == (arg == null ? 0 : 1));
        FieldInfo field = type == null ? null : type.GetField(member, BindingFlags.Public | BindingFlags.Static);
        if (type == null)
            Console.WriteLine("unknown type: " + typeName);
        else if (field != null && arg != null)
            field.SetValue(null, Parse(arg, field.FieldType));
        else if (method == null)
            Console.WriteLine("unknown method: " + head + (arg == null ? " without an argument" : " with one argument"));
        else
        {
            Component target = EngineHost.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
            if (!method.IsStatic && target == null)
                Console.WriteLine("no " + typeName + " on screen: the tap does nothing");
            else
                method.Invoke(method.IsStatic ? null : target, arg == null ? null : new[] { Parse(arg, method.GetParameters()[0].ParameterType) });
        }
    }

    /// <summary>
    /// A Collider argument is a collider of that name, as the physics passes it.
    /// </summary>
    static object Parse(string arg, Type type)
    {
        if (type == typeof(Collider))
            return new GameObject(arg).AddComponent<Collider>();
        if (type.IsEnum)
            return Enum.Parse(type, arg);
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The scene, the sounds playing, the page on screen with its active objects (texts in quotes,
    /// disabled buttons marked) and, in a level, the plane, the checkpoint and the bike's colour.
    /// </summary>
    public static string Screen()
    {
        string[] sounds = EngineHost.Objects.SelectMany(o => o.GetComponents<AudioSource>()).Where(s => s.isPlaying && s.clip != null).Select(s => s.clip.name).ToArray();
        string screen = "[" + Application.loadedLevelName + "] sound: " + (sounds.Length == 0 ? "none" : string.Join(", ", sounds)) + (AudioListener.volume == 0 ? " (muted)" : string.Empty);
        UIManager ui = UIManager.Instance;
        if (!ui)
            return screen + "\n  (this scene has no content in this example)";
        GameObject[] pages = { ui.Menu, ui.Setting, ui.Shop, ui.LevelSelection, ui.Upgrade, ui.Pause, ui.Fail, ui.Complete, ui.Loading };
        string shown = string.Join("\n  ", pages.Where(p => p.activeSelf).Select(Describe));
        screen += "\n  page: " + (shown == string.Empty ? "none" : shown);
        BezierController plane = EngineHost.Objects.Select(o => o.GetComponent<BezierController>()).FirstOrDefault(b => b != null);
        if (plane != null)
            screen += "\n  plane at " + plane.transform.position + (plane.started ? " (flying)" : string.Empty)
                + ", checkpoint: " + (CheckPointController.lastCheckPoint ? CheckPointController.lastCheckPoint.name : "none")
                + ", bike colour " + UpgradeColors.obj.mat.color;
        return screen;
    }

    static string Describe(GameObject go)
    {
        string text = go.name;
        if (go.GetComponent<Text>() != null)
            text += " \"" + go.GetComponent<Text>().text + "\"";
        if (go.GetComponent<Button>() != null && !go.GetComponent<Button>().interactable)
            text += " (disabled)";
        if (go.GetComponent<Image>() != null)
            text += " " + go.GetComponent<Image>().fillAmount.ToString(CultureInfo.InvariantCulture);
        if (!go.transform.localPosition.Equals(new Vector3()))
            text += " at " + go.transform.localPosition;
        string[] children = Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject).Where(c => c.activeSelf).Select(Describe).ToArray();
        return children.Length == 0 ? text : text + " { " + string.Join(" ", children) + " }";
    }
}
