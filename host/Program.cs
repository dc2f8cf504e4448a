/*
 * Boots with a null data path, prints help, then runs typed lines until input ends or a quit
 * command arrives.
 */
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        HostGame.Boot(null);
        Console.WriteLine("Type commands, one a line (e.g. \"tap playBtn\", \"show\"). " + HostGame.Help);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!HostGame.Execute(line))
            {
                break;
            }
        }
    }
}
