// Starts the game as the Android player would: launches scene 0 with the prefs file of this folder,
// then reads commands from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            string prefsFile = Path.GetFullPath("example-prefs.txt");
            // The player runs from its install folder, where the promotion files lie.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Scenes.Launch(prefsFile);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    if (!Commands.Execute(line))
                    {
                        return;
                    }
                }
                catch (Exception error)
                {
                    Console.WriteLine(error);
                }
            }
            PlayerPrefs.Save();
        }
    }
}
