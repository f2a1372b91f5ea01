using System;
using System.IO;
using log4net;
using log4net.Config;
using LogComponentsV2;
using LogComponentsV2.Log4net;

namespace Examples
{
    /// <summary>
    /// LogComponentsV2.Log4net and LogComponentsV2: logs through a scope, a performance scope and a LogObject into the rolling file
    /// that App.config sets up.
    /// </summary>
    internal static class LoggingExample
    {
        public static void Run()
        {
            XmlConfigurator.Configure();
            var log = LogHelper.GetCurrentClassLogger();

            using (new AutoLogScope(log, "ImportOrders"))
            {
                using (new PerformanceLogScope("LoadOrders"))
                {
                    log.Info("loading orders");
                }

                using (var entry = new LogObject("orders imported", "Order"))
                {
                    entry.AddAttribute("count", 3);
                    entry.AddItem("Order").AddAttribute("id", 42);
                    log.Info(entry);
                }
            }

            LogManager.Shutdown();
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "example.log");
            Console.WriteLine(path);
            Console.Write(File.ReadAllText(path));
        }
    }
}
