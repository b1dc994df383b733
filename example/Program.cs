// The host's part, played on a console: loads the scene, then reads one command a line,
//   click OBJECT METHOD [ARG]   calls that public method on the object, as a Button's On Click does
//   set KEY VALUE               stores a PlayerPrefs value (a whole number with SetInt)
// and after each line runs one frame and prints the shown screens' active objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the scene from standard input: each line is parsed and applied, and only a line that
/// succeeds is followed by a frame and a reprint.
/// </summary>
static class Program
{
    /// <summary>
    /// Color is a record struct, so lookup is by component values: a colour equal to one of these
    /// prints by name, others through ToString.
    /// </summary>
    static readonly Dictionary<Color, string> colours = new Dictionary<Color, string>
    {
        [Color.white] = "white", [Color.black] = "black", [Color.gray] = "gray", [Color.magenta] = "magenta", [Color.cyan] = "cyan",
    };

    static void Main()
    {
        Scene scene = new Scene();
        Show(scene.canvas, "");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // At most four pieces, so the last keeps the rest of the line: "click A M x y" gives
            // ARG "x y".
            string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line);
            try
            {
                if (words[0] == "set" && words.Length == 3)
                {
                    // A whole number goes in with SetInt because GetInt returns its default for a
                    // key holding a string.
                    if (int.TryParse(words[2], out int number))
                        PlayerPrefs.SetInt(words[1], number);
                    else
                        PlayerPrefs.SetString(words[1], words[2]);
                }
                else if (words[0] == "click" && words.Length >= 3)
                    Click(scene, words[1], words[2], words.Length == 4 ? words[3] : null);
                else
                    throw new ArgumentException("not a command: use click OBJECT METHOD [ARG] or set KEY VALUE");
            }
            catch (Exception e)
            {
                // Invoke wraps what the method throws in TargetInvocationException, so the inner
                // message is printed.
                Console.WriteLine("cannot: " + (e is TargetInvocationException ? e.InnerException : e).Message);
                continue;
            }
            scene.root.RunFrame();
            Show(scene.canvas, "");
        }
    }

    static void Click(Scene scene, string objectName, string methodName, string argument)
    {
        GameObject target = scene.Find(objectName) ?? throw new ArgumentException("no object " + objectName);
        // The first component, in the order added, with a public method of that name gets the
        // call.
        foreach (Component component in target.components)
        {
            MethodInfo method = component.GetType().GetMethod(methodName);
            if (method == null)
                continue;
            // Every parameter gets the same ARG converted; without ARG an int parameter fails here
            // and Main prints the error.
            object[] arguments = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray();
            method.Invoke(component, arguments);
            return;
        }
        throw new ArgumentException("no method " + methodName + " on " + objectName);
    }

    static void Show(GameObject gameObject, string indent)
    {
        // A hidden object is skipped with everything below it; each level indents two more spaces.
        foreach (GameObject child in gameObject.children.Where(c => c.activeSelf))
        {
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            string shown = text != null ? " \"" + text.text + "\"" : "";
            if (image != null)
                shown += " [" + (image.sprite?.name ?? "blank") + ", " + colours.GetValueOrDefault(image.color, image.color.ToString()) + "]";
            Console.WriteLine(indent + child.name + shown);
            Show(child, indent + "  ");
        }
    }
}
