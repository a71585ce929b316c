using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part in a console. It opens the scene "Movie" and turns each typed
/// line into frames of 0.02 s of game time, a key press, a click or a pointer move, or prints what
/// the screen would show.
/// </summary>
public static class Program
{
    private const float FrameTime = 0.02f;

    public static void Main()
    {
        Scenes.Open("Movie");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    /// <summary>
    /// Carries out one typed line: key, click PATH, hover PATH, hover, wait SECONDS or show.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : null;
        if (words[0] == "key" && argument == null)
        {
            Engine.Frame(FrameTime, true);
        }
        else if ((words[0] == "click" || words[0] == "hover") && argument != null)
        {
            GameObject target = Find(argument);
            if (target == null)
            {
                Console.WriteLine("There is no object " + argument + " in the scene " + Engine.sceneName + ".");
                return;
            }
            Engine.pointer = target;
            Engine.Frame(FrameTime, false, words[0] == "click");
        }
        else if (words[0] == "hover")
        {
            Engine.pointer = null;
            Engine.Frame(FrameTime);
        }
        else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                Engine.Frame(FrameTime);
            }
        }
        else if (words[0] == "show" && argument == null)
        {
            Show();
        }
        else if (words[0] != "")
        {
            Console.WriteLine("Unknown command " + line.Trim() + "; the commands are key, click PATH, hover PATH, hover, wait SECONDS and show.");
        }
    }

    /// <summary>
    /// The object of the loaded scene at PATH, named from its root with /, or null.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject root = GameObject.Find(names[0]);
        Transform found = root != null && root.transform.parent == null ? root.transform : null;
        for (int i = 1; i < names.Length && found != null; i++)
        {
            found = found.Find(names[i]);
        }
        return found == null ? null : found.gameObject;
    }

    private static void Show()
    {
        Console.WriteLine("Scene: " + Engine.sceneName);
        GameObject countDownObject = GameObject.Find("CountDown");
        if (countDownObject == null)
        {
            return;
        }
        CountDown countDown = countDownObject.GetComponent<CountDown>();
        Console.WriteLine("Canvas: " + (GameObject.Find("Canvas").GetComponent<Canvas>().enabled ? "on" : "off") + ", CountText: " + countDown.countText.GetComponent<Text>().text);
        Console.WriteLine("Background: " + Look(countDown.background));
        string masks = string.Join(" ", countDown.masks.Where(m => m.GetComponent<SpriteRenderer>().enabled).Select(m => m.name));
        Console.WriteLine("Masks shown: " + (masks == "" ? "none" : masks));
        foreach (Peoples person in countDown.People)
        {
            Transform parts = person.transform;
            Vector3 p = parts.position;
            GameObject hat = parts.Find("SpriteHat").gameObject;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##}, {3:0.##}): {4}, {5}, {6} (alpha {7:0.##}), {8}",
                person.gameObject.name, p.x, p.y, p.z, Look(parts.Find("SpriteSkin").gameObject), Look(parts.Find("SpriteCostum").gameObject),
                Look(hat), hat.GetComponent<SpriteRenderer>().material.color.a, Look(parts.Find("SpriteHair").gameObject)));
        }
        Console.WriteLine("SumUpSurvivors: " + countDown.SumUpSurvivors);
    }

    /// <summary>
    /// The sprite's name, and its brightness where the pointer has changed it.
    /// </summary>
    private static string Look(GameObject shown)
    {
        SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
        string look = renderer.sprite == null ? "none" : renderer.sprite.name;
        string brightness = renderer.material.color.r.ToString("0.##", CultureInfo.InvariantCulture);
        return brightness == "1" ? look : look + " (brightness " + brightness + ")";
    }
}
