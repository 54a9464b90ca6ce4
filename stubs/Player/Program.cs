// Stands in for the Unity player, which is not part of this project: loads the first scene, then
// runs the typed commands from standard input until quit or the end of the input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            PlayerPrefs.UseFile(args[0]);
        }
        Scenes.Register();
        Host.Begin();
        Console.WriteLine(Commands.Help);
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
    }
}
