// Starts the game: `tap NAME` taps an object of the open panel, `wait SECONDS` runs game time;
// the screen is printed after each command.
using System;
using System.Globalization;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.WriteLine(Host.ScreenText());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            float seconds;
            if (words[0] == "tap" && words.Length == 2) Host.Tap(words[1].Trim());
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Wait(seconds);
            else if (words[0] == "") continue;
            else
            {
                Console.WriteLine("commands: tap NAME, wait SECONDS");
                continue;
            }
            Console.WriteLine(Host.ScreenText());
        }
    }
}
