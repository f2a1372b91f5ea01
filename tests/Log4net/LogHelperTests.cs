/*
 * Checks the name of the logger that GetCurrentClassLogger returns. Also checks that LogHelper
 * pushes events out of a BufferingForwardingAppender both on an explicit flush and from a timer
 * that can be stopped.
 */
using System;
using System.Threading;
using LogComponentsV2.Log4net;
using log4net;
using log4net.Appender;
using Xunit;

namespace Components.Tests.Log4net
{
    public class LogHelperTests
    {
        [Fact]
        public void CurrentClassLoggerIsNamedAfterTheCallingClass()
        {
            Assert.Equal(typeof(LogHelperTests).FullName, LogHelper.GetCurrentClassLogger().Logger.Name);
        }

        [Fact]
        public void BufferedEventsAreWrittenOnFlushAndByTheTimer()
        {
            // With a buffer size of 100, events stay in the buffer until something flushes it.
            TestLogging.Configure("<appender name=\"buffer\" type=\"log4net.Appender.BufferingForwardingAppender\">"
                + "<bufferSize value=\"100\" /><appender-ref ref=\"memory\" /></appender>"
                + "<appender name=\"memory\" type=\"log4net.Appender.MemoryAppender\" />", "buffer");
            var memory = (MemoryAppender)Array.Find(LogManager.GetRepository().GetAppenders(), a => a.Name == "memory");
            var log = LogManager.GetLogger(typeof(LogHelperTests));

            log.Info("first");
            Assert.Empty(memory.GetEvents());
            LogHelper.FlushBufferAppenders();
            Assert.Equal(new[] { "first" }, memory.Messages());

            log.Info("second");
            LogHelper.StartFlushBufferTimer(TimeSpan.FromMilliseconds(50));
            // Polls for up to 2 seconds (100 × 20 ms) for the timer to deliver the second event.
            for (var i = 0; i < 100 && memory.GetEvents().Length < 2; i++)
            {
                Thread.Sleep(20);
            }
            LogHelper.StopFlushBufferTimer();
            Assert.Equal(new[] { "first", "second" }, memory.Messages());

            log.Info("third");
            // 200 ms spans four 50 ms periods, so a timer still running would have flushed
            // "third".
            Thread.Sleep(200);
            Assert.Equal(2, memory.GetEvents().Length);
        }
    }
}
