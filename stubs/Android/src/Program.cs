// Runs the app on the device stand-in: Mono.Android.exe [--data FOLDER] [--maps URL]
// then one command a line on standard input; the screen is printed after each.
using System;
using System.IO;
using System.Reflection;

namespace Android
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
            Device.NewDevice(Path.GetFullPath(Option("--data", Device.DataFolder)));
            string maps = Option("--maps", null);
            if (maps != null) Device.SendMapsTo(maps);
            var app = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VanLogik_POD.dll"));
            Console.WriteLine(Device.Help);
            Console.Write(Device.Start(app));
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine("> " + line);
                Console.Write(Device.Execute(line));
            }
        }
    }
}
