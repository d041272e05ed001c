// The start: loads build index 0 and reads the player's commands, a line each, until the end of input or
// Application.Quit. After each command it prints the loaded scene's name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        Load();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>Registers the build list and loads scene 0, which has had its first frame on return.</summary>
    public static void Load()
    {
        Host.quit = false;
        Host.buildList.Clear();
        Host.buildList.AddRange(Scenes.buildList);
        SceneManager.LoadScene(0);
        Frames(Time.deltaTime);
    }

    /// <summary>wait S, press KEY, hold KEY S, click WORD, touch A B, leave A B or look.</summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        float seconds = 0;
        bool known = command switch
        {
            "wait" => words.Length == 2 && Seconds(words[1], out seconds),
            "press" or "click" => words.Length == 2,
            "hold" => words.Length == 3 && Seconds(words[2], out seconds),
            "touch" or "leave" => words.Length == 3,
            "look" => words.Length == 1,
            _ => false,
        };
        if (!known)
        {
            Console.WriteLine("unknown command: " + line);
        }
        else if (command == "wait")
        {
            Frames(seconds);
        }
        else if (command == "press" || command == "hold")
        {
            Input.Hold(words[1], true);
            Frames(command == "press" ? Time.deltaTime : seconds);
            Input.Hold(words[1], false);
        }
        else if (command == "click")
        {
            Click(words[1]);
        }
        else if (command == "touch" || command == "leave")
        {
            GameObject a = Named(words[1]), b = Named(words[2]);
            if (a == null || b == null)
            {
                Console.WriteLine("no object " + (a == null ? words[1] : words[2]));
            }
            else
            {
                Host.Contact(a, b, command == "touch");
                Frames(Time.deltaTime);
            }
        }
        else
        {
            Look();
        }
        Console.WriteLine(SceneManager.GetActiveScene().name);
    }

    static bool Seconds(string word, out float seconds)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
    }

    /// <summary>Runs frames for that long; a scene loaded by the last of them gets its first frame too.</summary>
    static void Frames(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !Host.quit; frame++)
        {
            Host.Step();
        }
        if (Host.justLoaded && !Host.quit)
        {
            Host.Step();
        }
    }

    /// <summary>The active button named so, or whose Text (its own or a child's) reads so, if it is interactable.</summary>
    static void Click(string word)
    {
        List<GameObject> objects = Host.Objects();
        Button button = objects.Select(obj => obj.GetComponent<Button>()).FirstOrDefault(candidate => candidate != null
            && (candidate.gameObject.name == word || objects.Any(obj => obj.GetComponent<Text>()?.text == word
                && (obj == candidate.gameObject || obj.transform.parent == candidate.transform))));
        if (button == null)
        {
            Console.WriteLine("no button " + word);
            return;
        }
        if (button.interactable)
        {
            button.onClick.Invoke();
        }
        Frames(Time.deltaTime);
    }

    /// <summary>The first active object whose name or tag is this.</summary>
    static GameObject Named(string word)
    {
        return Host.Objects().Find(obj => obj.name == word || obj.tag == word);
    }

    static void Look()
    {
        foreach (GameObject obj in Host.Objects())
        {
            string line = obj.name + " " + obj.tag + " " + Show(obj.transform.position);
            Vector3 rotation = obj.transform.eulerAngles;
            if (rotation.x != 0 || rotation.y != 0 || rotation.z != 0)
            {
                line += " rotation " + Show(rotation);
            }
            if (obj.GetComponent<Text>() != null)
            {
                line += " text \"" + obj.GetComponent<Text>().text + "\"";
            }
            if (obj.GetComponent<Scrollbar>() != null)
            {
                line += " size " + obj.GetComponent<Scrollbar>().size.ToString("0.###", CultureInfo.InvariantCulture);
            }
            if (obj.GetComponent<Button>() != null)
            {
                line += " interactable " + obj.GetComponent<Button>().interactable;
            }
            if (obj.GetComponent<Animator>() != null)
            {
                line += " animator" + string.Concat(obj.GetComponent<Animator>().parameters.Select(p => " " + p.Key + "=" + p.Value));
            }
            Console.WriteLine(line);
        }
        Console.WriteLine("wireframe " + (GL.wireframe ? "on" : "off"));
    }

    static string Show(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
    }
}
