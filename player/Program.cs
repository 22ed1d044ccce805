using System;
using UnityEngine;

namespace UnityPlayer
{
    /// <summary>
    /// The start: dotnet run --project player [-- --server URL] [--scene NAME]
    /// Reads one command a line from standard input and prints what the screen shows.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = Session.DefaultServer;
            string scene = "MainScene";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--server") server = args[++i];
                else if (args[i] == "--scene") scene = args[++i];
            }
            // As in Unity's player, messages go to a log file; errors are shown too.
            Debug.Output = new System.IO.StreamWriter("Player.log") { AutoFlush = true };
            Debug.Logged += (kind, text) => { if (kind == "Error") Console.WriteLine("[Error] " + text); };
            Session session = new Session();
            session.Start(server, scene);
            Console.WriteLine("commands: show [PATH] | click PATH | type PATH TEXT | choose PATH N | key NAME | mouse X Y [down|up] | send PATH METHOD [ARG] | js PATH NAME [ARG] | pick [FILE] | wait SECONDS | scene | quit");
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string output = session.Execute(line);
                if (output.Length > 0) Console.WriteLine(output.TrimEnd());
            }
            return 0;
        }
    }
}
