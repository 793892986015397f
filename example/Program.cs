// The start: it does the engine's part and no more. It loads the game's scenes, fills the scripts' fields with
// blank placeholders, runs frames, and reads a player's actions from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game's scripts with no authored scenes: each scene name maps to the script types it
/// needs, and loading one clears Engine.objects, makes a camera and one blank object per script,
/// and fills public fields by reflection with placeholder objects, sprites, clips or nested
/// serializable objects. Main loads MainMenu and then passes each standard-input line to Do, which
/// runs frames, sets input state, prints an object or calls a script method by name. Scene changes
/// that scripts request go through SceneManager.loader into nextScene, and they take effect only
/// once the current command has finished.
/// </summary>
public static class Program
{
    /// <summary>
    /// Scene1 and Scene2 share these types, and Scene2 adds the face collision handler on top of
    /// them.
    /// </summary>
    static readonly Type[] bodyClean = { typeof(BodyCleanSceneScript), typeof(SprayAnimationHandler), typeof(CharacterBodyColloisionHandler), typeof(CharacterSettings), typeof(VoiceSounds) };
    static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>
    {
        { "MainMenu", new[] { typeof(MainMenuScene), typeof(CanvasInputHandler), typeof(TreesAnimation), typeof(scale_itween) } },
        { "FruitSelection", new[] { typeof(SelectFruit) } },
        { "BlenderScene", new[] { typeof(FruitBlenderScript) } },
        { "ShapeSelection", new[] { typeof(SelectShape) } },
        { "PouringScene", new[] { typeof(PouringScript), typeof(MaskingScript) } },
        { "FreezingScene", new[] { typeof(FreezingScript), typeof(OpacityHandler) } },
        { "StickSelection", new[] { typeof(SelectStick) } },
        { "AdOnsScene", new[] { typeof(AdOnsScript), typeof(VoiceSounds), typeof(CanvasInputHandler) } },
        { "CharacterSelection", new[] { typeof(CharacterSettings), typeof(CanvasInputHandler) } },
        { "Scene1", bodyClean },
        { "Scene2", bodyClean.Append(typeof(CharacterFaceColloisionHandler)).ToArray() },
        { "Scene4", new[] { typeof(BodyCheckupSceneScript), typeof(CharacterSettings), typeof(VoiceSounds) } },
    };
    /// <summary>
    /// Field names whose placeholder objects start inactive. The match is on the field name alone,
    /// so every element of an array field named here starts hidden too.
    /// </summary>
    static readonly string[] hidden = { "nextButton", "NextButton", "stopButton", "ExitPanel", "maskobj", "Towel", "Spray", "HandIndicator", "Thermometer", "Sthetoscope", "HeartMeter", "ArrowIndicators", "BoySadFace", "GirlSadFace" };
    /// <summary>
    /// Field names whose placeholder Image gets alpha 0, so it starts fully transparent.
    /// </summary>
    static readonly string[] clear = { "foggyDoor", "BodyDirtCleaner", "FaceDirtCleaner" };
    /// <summary>
    /// Holds a pending scene request. It stays null until a script or the load command sets it.
    /// </summary>
    static string nextScene;

    static Program()
    {
        // A scene load that a script asks for mid-frame is only recorded here, so it never tears
        // down Engine.objects while a frame is still running.
        SceneManager.loader = scene => nextScene = scene;
    }

    public static void Main()
    {
        Load("MainMenu");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Do(line);
        }
    }

    public static void Do(string line)
    {
        // Splitting on spaces with empty entries removed means a blank line gives an empty array,
        // and FirstOrDefault then returns null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "frames":
                // "frames 3" runs Engine.Frame three times. A zero or negative count runs none.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "escape":
                // Escape is held for exactly one frame and then released.
                Input.escape = true;
                Engine.Frame();
                Input.escape = false;
                break;
            case "mouse":
                // "mouse 100 200" puts the pointer at (100, 200, 0) and keeps touching true until
                // a release command.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Input.touching = true;
                break;
            case "release":
                Input.touching = false;
                break;
            case "show":
                Show(Find(words[1]));
                break;
            case "load":
                // Loading goes through nextScene, the same path as a script's request, so it
                // happens below once the command is done.
                nextScene = words[1];
                break;
            default:
                // A command such as "SelectFruit.OnClick 2" finds the first component whose type
                // name is SelectFruit. Each int parameter gets 2, and each other parameter gets
                // the Collider2D of the object named by the second word, so every argument comes
                // from the same word.
                string[] call = words[0].Split('.');
                Component script = Engine.objects.SelectMany(o => o.components).First(c => c.GetType().Name == call[0]);
                ParameterInfo[] parameters = script.GetType().GetMethod(call[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetParameters();
                Engine.Call(script, call[1], parameters.Select(p => p.ParameterType == typeof(int) ? int.Parse(words[1]) : (object)Find(words[1]).GetComponent<Collider2D>()).ToArray());
                break;
        }
        if (nextScene != null)
        {
            string scene = nextScene;
            // Clearing before Load means a request made during Load, for example from Wake, stays
            // pending until the next command ends.
            nextScene = null;
            Load(scene);
        }
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    static void Load(string scene)
    {
        // Objects from the previous scene are dropped even when the new name is unknown, so an
        // unknown scene comes up empty.
        Engine.objects.Clear();
        Console.WriteLine("scene " + scene + (scenes.ContainsKey(scene) ? "" : ": no such scene here, so an empty one"));
        if (scenes.ContainsKey(scene))
        {
            Engine.loading = true;
            new GameObject("Main Camera", typeof(Camera), typeof(AudioSource));
            // Every known scene also gets the click-sound and background-music scripts ahead of
            // its own types, and each object is named after its script type.
            foreach (Type type in new[] { typeof(ClickSoundHandler), typeof(ContinuesBackgroundMusic) }.Concat(scenes[scene]))
            {
                // Uses path "" so the names of nested placeholders start from the field name.
                Fill(Blank(type.Name, type.Name).AddComponent(type), "");
            }
            // These flags are set after Fill, so they replace anything the fill left there and
            // pick which variant of the shared script type runs.
            if (scene == "Scene2")
            {
                Object.FindObjectOfType<BodyCleanSceneScript>().cleanFace = true;
                Object.FindObjectOfType<BodyCleanSceneScript>().cleanBody = false;
            }
            if (scene == "Scene4")
            {
                Object.FindObjectOfType<CharacterSettings>().showSadFace = true;
            }
            Engine.loading = false;
        }
        Engine.Wake();
    }

    static void Fill(object script, string path)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Fields of a serializable object get the "name." prefix, for example "settings.icon".
            // A null result leaves the field as it was.
            object value = Make(field.FieldType, path + field.Name, field.Name);
            if (value != null)
            {
                field.SetValue(script, value);
            }
        }
    }

    static object Make(Type type, string name, string field)
    {
        if (type.IsArray)
        {
            // Arrays always get four elements. Elements of array field "sprites" are named
            // "sprites[0]" to "sprites[3]", but they are looked up in hidden and clear by
            // "sprites".
            Array array = Array.CreateInstance(type.GetElementType(), 4);
            for (int i = 0; i < 4; i++)
            {
                array.SetValue(Make(type.GetElementType(), name + "[" + i + "]", field), i);
            }
            return array;
        }
        if (type == typeof(GameObject))
        {
            return Blank(name, field);
        }
        if (type == typeof(Sprite) || type == typeof(AudioClip))
        {
            Object blank = (Object)Activator.CreateInstance(type);
            blank.name = name;
            return blank;
        }
        if (type.IsSubclassOf(typeof(Component)))
        {
            // A component field gets its own blank object, and that component's public fields are
            // filled in turn with a fresh path.
            Component component = Blank(name, field).AddComponent(type);
            Fill(component, "");
            return component;
        }
        if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false))
        {
            object blank = Activator.CreateInstance(type);
            Fill(blank, name + ".");
            return blank;
        }
        return null;
    }

    static GameObject Blank(string name, string field)
    {
        // Every placeholder carries an Image, an Animation and a Collider2D, so scripts and the
        // call command can fetch these components on any blank.
        GameObject blank = new GameObject(name, typeof(RectTransform), typeof(Image), typeof(Animation), typeof(Collider2D));
        blank.SetActive(!hidden.Contains(field));
        if (clear.Contains(field))
        {
            blank.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
        return blank;
    }

    static void Show(GameObject shown)
    {
        Image image = shown.GetComponent<Image>();
        AudioSource source = shown.GetComponent<AudioSource>();
        // Prints one line such as "Towel: hidden, sprite none, alpha 1.00, position …". The sprite
        // and alpha parts appear only when there is an Image, and the sound part only when there
        // is an AudioSource.
        Console.WriteLine(shown.name + ": " + (shown.activeSelf ? "shown" : "hidden")
            + (image == null ? "" : ", sprite " + (image.sprite?.name ?? "none") + ", alpha " + image.color.a.ToString("F2"))
            + ", position " + shown.transform.position + ", scale " + shown.transform.localScale
            + (source == null ? "" : ", plays " + (source.isPlaying ? source.clip?.name + " at " + source.time.ToString("F2") + "s" : "nothing")));
    }
}
