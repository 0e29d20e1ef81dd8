// Stands in for the web page that hosts the Silverlight plug-in: starts ShootNumbers.App, prints
// the screen, then passes each typed command to the plug-in and prints the screen again.
using System;
using System.Globalization;
using Silverlight;

Plugin.Start(new ShootNumbers.App());
Console.Write(Plugin.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            case ["click", var name]: Plugin.Click(name); break;
            case ["enter", var name]: Plugin.Enter(name); break;
            case ["leave", var name]: Plugin.Leave(name); break;
            case ["move", var name, var x, var y]: Plugin.Move(name, double.Parse(x, CultureInfo.InvariantCulture), double.Parse(y, CultureInfo.InvariantCulture)); break;
            case ["wait", var ms]: Plugin.Wait(int.Parse(ms)); break;
            default: Console.WriteLine("unknown command: " + line + " (click, enter, leave NAME; move NAME X Y; wait MS; quit)"); continue;
        }
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException)
    {
        Console.WriteLine(e.Message);
        continue;
    }
    Plugin.Frame();
    Console.WriteLine();
    Console.Write(Plugin.Screen());
}
Plugin.Quit();
