// Stands in for the Unity player, which is not part of this project: the typed commands that stand
// for a player's taps, the passing of time and the car's physics, each printing what happened.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public const string Help = "commands: click OBJECT METHOD [ARG...] | wait SECONDS | gui LABEL | collide OBJECT TAG"
        + " | trigger enter|stay|exit OBJECT TAG [N] | show [OBJECT] | quit";

    /// <summary>Runs one command line; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    Click(Find(words[1], words[2] == "SetActive"), words[2], words.Skip(3).ToArray());
                    break;
                case "wait":
                    Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "gui":
                    Host.Click(string.Join(" ", words.Skip(1)));
                    break;
                case "collide":
                    Physics(Find(words[1]), "OnCollisionEnter", words[2], 1);
                    break;
                case "trigger":
                    string message = "OnTrigger" + char.ToUpper(words[1][0]) + words[1].Substring(1);
                    Physics(Find(words[2]), message, words[3], words.Length > 4 ? int.Parse(words[4]) : 1);
                    break;
                case "show":
                    if (words.Length == 1)
                    {
                        Console.WriteLine("sky: " + RenderSettings.skybox + ", time scale: " + Time.timeScale);
                    }
                    Show(words.Length > 1 ? Find(words[1]) : null, "");
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine(Help);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine(e.Message + " " + Help);
        }
        return !Host.quit;
    }

    /// <summary>The object of that name, active ones first; inactive ones only when asked.</summary>
    public static GameObject Find(string name, bool inactiveToo = false)
    {
        GameObject found = Host.Objects.Where(g => g.name == name && (inactiveToo || g.activeInHierarchy))
            .OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            throw new ArgumentException("No active object " + name + ".");
        }
        return found;
    }

    static void Click(GameObject target, string methodName, string[] args)
    {
        foreach (object o in new object[] { target }.Concat(Host.Components(target)))
        {
            MethodInfo method = o.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method != null)
            {
                object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                Console.WriteLine("> " + target.name + ": " + o.GetType().Name + "." + methodName + "(" + string.Join(", ", args) + ")");
                try
                {
                    method.Invoke(o, values);
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine("Exception in " + methodName + ": " + e.InnerException);
                }
                Host.Frame();
                return;
            }
        }
        throw new ArgumentException("No method " + methodName + " with " + args.Length + " arguments on " + target.name + ".");
    }

    static void Physics(GameObject target, string message, string tag, int times)
    {
        Console.WriteLine("> " + message + " " + target.name + " from " + tag + (times > 1 ? " x" + times : ""));
        for (int i = 0; i < times; i++)
        {
            Host.Physics(target, message, tag);
            Host.Frame();
        }
    }

    static void Show(GameObject g, string indent)
    {
        foreach (GameObject o in g == null ? Host.Objects.Where(o => o.transform.parent == null) : new[] { g })
        {
            if (!o.activeInHierarchy)
            {
                continue;
            }
            string line = indent + o.name;
            foreach (Component c in Host.Components(o))
            {
                if (c is Text t) line += " \"" + t.text + "\"";
                if (c is Image i) line += " [" + i.sprite + " fill " + i.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) + (i.enabled ? "]" : " hidden]");
                if (c is Button b && !b.interactable) line += " (not interactable)";
                if (c is MeshRenderer r) line += " material " + r.material;
                if (c is Rigidbody body) line += body.isKinematic ? " kinematic" : " free";
                if (c is Behaviour s && !s.enabled && !(c is Image)) line += " (" + c.GetType().Name + " off)";
            }
            Console.WriteLine(line);
            foreach (GameObject child in Host.Children(o))
            {
                Show(child, indent + "  ");
            }
        }
    }
}
