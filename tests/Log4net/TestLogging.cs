/*
 * Builds a log4net XML configuration in memory from appender markup plus a root logger at level
 * ALL that references the named appenders. It applies the configuration to the default repository
 * after resetting it, so each test starts with only its own appenders. The extension methods read
 * rendered messages from a MemoryAppender.
 */
using System.Linq;
using System.Xml;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;

namespace Components.Tests.Log4net
{
    /// <summary>
    /// Configures the default log4net repository from a list of appenders, all attached to root.
    /// </summary>
    internal static class TestLogging
    {
        public static void Configure(string appendersXml, params string[] rootAppenders)
        {
            var document = new XmlDocument();
            document.LoadXml("<log4net>" + appendersXml + "<root><level value=\"ALL\" />"
                + string.Concat(rootAppenders.Select(name => $"<appender-ref ref=\"{name}\" />"))
                + "</root></log4net>");
            var repository = LogManager.GetRepository();
            repository.ResetConfiguration();
            XmlConfigurator.Configure(repository, document.DocumentElement);
        }

        public static MemoryAppender ConfigureMemory()
        {
            Configure("<appender name=\"memory\" type=\"log4net.Appender.MemoryAppender\" />", "memory");
            // Single works because the reset leaves the memory appender as the only appender.
            return (MemoryAppender)LogManager.GetRepository().GetAppenders().Single();
        }

        public static string[] Messages(this MemoryAppender appender)
        {
            return appender.GetEvents().Select(e => e.RenderedMessage).ToArray();
        }

        public static LoggingEvent Single(this MemoryAppender appender, string message)
        {
            // Throws unless exactly one event has that rendered message.
            return appender.GetEvents().Single(e => e.RenderedMessage == message);
        }
    }
}
