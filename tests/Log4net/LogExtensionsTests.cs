/*
 * Checks that a LogObject passed to a log4net logger stays the event's message object and renders
 * as entity and message. Also checks that GetTrimmed cuts long strings to MessageTrimLimit.
 */
using LogComponentsV2;
using LogComponentsV2.Log4net;
using log4net;
using Xunit;

namespace Components.Tests.Log4net
{
    public class LogExtensionsTests
    {
        [Fact]
        public void LogObjectIsLoggedAsTheMessageObject()
        {
            var memory = TestLogging.ConfigureMemory();
            var logObject = new LogObject("order saved", "Order");

            LogManager.GetLogger(typeof(LogExtensionsTests)).Warn(logObject);

            var line = Assert.Single(memory.GetEvents());
            Assert.Same(logObject, line.MessageObject);
            Assert.Equal("WARN", line.Level.Name);
            Assert.Equal("Entity: Order Message: order saved", line.RenderedMessage);
        }

        [Fact]
        public void LongMessagesAreTrimmedToTheLimit()
        {
            // One character over the limit forces a trim.
            var trimmed = new string('x', MessageExtensions.MessageTrimLimit + 1).GetTrimmed();

            // The result's length, including the "TRIMMED: " prefix and the " ..." suffix, equals
            // the limit exactly.
            Assert.Equal(MessageExtensions.MessageTrimLimit, trimmed.Length);
            Assert.StartsWith("TRIMMED: xx", trimmed);
            Assert.EndsWith("x ...", trimmed);
            Assert.Equal("short", "short".GetTrimmed());
        }
    }
}
