// The start: does the host's part for the boot and no more. It registers the boot scenes, loads the first one,
// runs the frames, clicks the company logos and prints what the main menu shows. Given a name, it types it into
// the first-run profile box and confirms it.
//   dotnet run --project start -- [--data FOLDER] [NAME]
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(Path.GetTempPath(), "HiddenObjectGame");
        string name = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length)
                data = args[++i];
            else
                name = args[i];
        }
        Host.Echo = false;
        Host.Reset(data);
        BootScenes.Register();
        string greeting = BootScenes.BootToMainMenu();
        Console.WriteLine("Main menu: " + greeting.Replace("\n", " "));
        if (name != null)
        {
            greeting = BootScenes.CreateFirstProfile(name);
            Console.WriteLine("Main menu: " + greeting.Replace("\n", " "));
        }
        Console.WriteLine("Game files: " + Application.persistentDataPath);
        foreach (string error in Host.Errors)
            Console.Error.WriteLine(error);
        return Host.Errors.Count == 0 ? 0 : 1;
    }
}
