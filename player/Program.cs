// The start: `dotnet run --project player`, then typed commands (wait S, tap Type.Method [args], show Type.member, scene, quit).
using System;
using UnityEngine;

namespace GamePlayer
{
    public static class Program
    {
        public static void Main()
        {
            var host = new GameHost(Environment.GetEnvironmentVariable("GAME_DATA") ?? "gamedata");
            host.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string output = host.Execute(line);
                if (output == null) break;
                if (output.Length > 0) Console.WriteLine(output);
            }
            PlayerPrefs.Save();
        }
    }
}
