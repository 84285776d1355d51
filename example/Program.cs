// Starts the game on the level scene and plays the commands typed on standard input (README.md).
using System;

Game.Start();
Console.WriteLine("Level scene. Commands: click <object> <method> [n], drag x1 y1 x2 y2, key Escape|UpArrow|DownArrow, "
    + "hover <object>, unhover <object>, move <object> x y, wait <seconds>, show");
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Console.Write(Game.Do(line));
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        Console.WriteLine("bad command: " + line);
    }
}
