// The start: builds scene 0 (or the one given), then plays the commands read from standard input.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Game.Setup();
        Game.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!UnityEngine.Host.QuitRequested && (line = Console.ReadLine()) != null) Game.Run(line);
        Game.ReportFiles(300);
    }
}
