using System;

// Plays Blockingo from its title screen, one command a line from standard input.
// PlayerPrefs are kept in the file named by --prefs (blockingo-prefs.txt by default).
public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = "blockingo-prefs.txt";
        if (args.Length == 2 && args[0] == "--prefs")
        {
            prefs = args[1];
        }
        new Host(prefs).Run(Console.In);
    }
}
