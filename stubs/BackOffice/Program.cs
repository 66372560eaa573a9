// Starts the back office stand-in: BackOffice.exe [--port N] [--data FILE] [--apk FOLDER]
using System;
using System.IO;
using System.Threading;

namespace BackOffice
{
    static class Program
    {
        static void Main(string[] args)
        {
            string Option(string name, string fallback)
            {
                int at = Array.IndexOf(args, name);
                return at >= 0 && at + 1 < args.Length ? args[at + 1] : fallback;
            }
            string here = AppDomain.CurrentDomain.BaseDirectory;
            var server = new Server(int.Parse(Option("--port", "8080")), Option("--data", Path.Combine(here, "seed.xml")),
                Option("--apk", Path.Combine(here, "PublishedAPK")));
            Console.WriteLine("back office on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
