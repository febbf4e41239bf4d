using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: launches the game in the menu, then runs one command a line from standard input
/// until the input ends or the game quits. README.md lists the commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Launch();
        string line;
        while (!UnityPlayer.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return;
        string arg = parts.Length > 1 ? parts[1].Trim() : null;
        Console.WriteLine("> " + line.Trim());
        try
        {
            switch (parts[0])
            {
                case "wait": UnityPlayer.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "pause": UnityPlayer.Pause(bool.Parse(arg)); UnityPlayer.Frame(); break;
                case "set": Set(arg.Split(' ', 2)); break;
                case "prefs": UnityPlayer.PrintPrefs(); break;
                case "show": UnityPlayer.Show(); break;
                default: Press(parts[0], arg); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Cannot read " + line.Trim() + ": " + e.Message);
        }
    }

    static void Set(string[] pref)
    {
        string value = pref.Length > 1 ? pref[1] : "";
        if (int.TryParse(value, out int number)) PlayerPrefs.SetInt(pref[0], number);
        else PlayerPrefs.SetString(pref[0], value);
    }

    /// <summary>
    /// A button press, or a call another game script makes: the public method of the live object
    /// of that type, with the argument converted to the parameter's type; then the frame goes on.
    /// </summary>
    static void Press(string name, string arg)
    {
        var names = name.Split('.');
        var type = names.Length != 2 ? null : new[] { typeof(UIManager).Assembly, typeof(MonoBehaviour).Assembly }
            .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == names[0] && t.IsSubclassOf(typeof(MonoBehaviour)));
        if (type == null)
        {
            Console.WriteLine("Unknown command or type: " + name);
            return;
        }
        var target = (MonoBehaviour)UnityEngine.Object.FindObjectOfType(type);
        var method = type.GetMethods().FirstOrDefault(m => m.Name == names[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (method == null)
        {
            Console.WriteLine("Unknown method: " + name + (arg == null ? " without an argument" : " with one argument"));
            return;
        }
        if (target == null)
        {
            Console.WriteLine("No live " + names[0] + " in this scene");
            return;
        }
        var args = method.GetParameters().Select(p => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, arg)
            : Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        UnityPlayer.Send(target, names[1], args);
        UnityPlayer.Frame();
    }
}
