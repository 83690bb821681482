/*
 * Runs the host on a temporary PlayerPrefs file seeded from "key=value" pairs and feeds it the
 * given lines as standard input. It returns everything the host printed, followed by "saved" and
 * the file as it stood after the run. Before each run it clears and re-initialises the static
 * fields of the assembly that holds Controller. The other helpers cut that text into screens at
 * each "scene " line and pull out single object lines, positions and the battery charge.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays Blockingo through the host from a clean start, as a player types it,
// and reads what its `look` lines showed.
static class Game
{
    // saved: what PlayerPrefs held from an earlier run, as "key=value".
    public static string Play(string[] saved, params string[] lines)
    {
        // Sets every static field to its default, then reruns the type initializer of each type
        // that has one, so static field initializers apply again.
        foreach (Type type in typeof(Controller).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            if (type.TypeInitializer != null)
            {
                type.TypeInitializer.Invoke(null, null);
            }
        }
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, saved.Select(pair => pair.Replace('=', '\t')));
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            new Host(file).Run(new StringReader(string.Join("\n", lines)));
        }
        finally
        {
            Console.SetOut(console);
        }
        // Tests assert on the tab-separated lines after "saved", for example "Lang\tRU\n".
        string played = output + "saved\n" + File.ReadAllText(file);
        File.Delete(file);
        return played;
    }

    public static string InLevel(params string[] lines)
    {
        return Play(new string[0], new[] { "tap Canvas Press 3", "tap Canvas OpenScene 1" }.Concat(lines).ToArray());
    }

    // Each look's lines, in order.
    public static string[] Screens(string played)
    {
        return Regex.Split(played, "^scene ", RegexOptions.Multiline).Skip(1).ToArray();
    }

    // What a screen showed of an object, or null where it was not shown.
    public static string Seen(string screen, string name)
    {
        return screen.Split('\n').Where(line => line.StartsWith(name + ": ")).Select(line => line.Substring(name.Length + 2)).FirstOrDefault();
    }

    public static float[] At(string screen, string name)
    {
        // The y part stops at a comma or space, so "at 5.6 0, audio USBAppearing" gives 5.6 and 0.
        // An object that was not shown makes Seen return null, and Match then throws.
        Match at = Regex.Match(Seen(screen, name), @"at (\S+) ([^,\s]+)");
        return new[] { Number(at.Groups[1].Value), Number(at.Groups[2].Value) };
    }

    public static float Charge(string screen)
    {
        return Number(Regex.Match(Seen(screen, "Canvas/BatteryText"), "\"(.*)\"").Groups[1].Value);
    }

    public static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static string[] Repeat(int times, params string[] lines)
    {
        return Enumerable.Repeat(lines, times).SelectMany(each => each).ToArray();
    }
}
