using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        HostGame.Boot(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.GetFullPath("data"));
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
