using System;

namespace Examples
{
    /// <summary>
    /// Runs the example of the part named by the first argument.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : null)
            {
                case "logging":
                    LoggingExample.Run();
                    return 0;
                case "crosscutting":
                    CrossCuttingExample.Run();
                    return 0;
                case "vsc":
                    VscExample.Run();
                    return 0;
                case "media":
                    MediaExample.Run();
                    return 0;
                case "zenmelin":
                    return ZenmelinExample.Run(args);
                case "token":
                    return TokenExample.Run(args);
                default:
                    Console.WriteLine("usage: Examples.exe logging|crosscutting|vsc|media|zenmelin|token");
                    return 1;
            }
        }
    }
}
