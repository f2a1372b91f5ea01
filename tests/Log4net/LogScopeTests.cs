/*
 * Checks log scopes. AutoLogScope logs start and stop around its block, sets a scope-name property
 * on events inside it, and takes the calling method's name when given none. Wrap logs an exception
 * between start and stop, then rethrows it. PerformanceLogScope logs a single timed line.
 */
using System;
using LogComponentsV2.Log4net;
using log4net;
using Xunit;

namespace Components.Tests.Log4net
{
    public class LogScopeTests
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(LogScopeTests));

        [Fact]
        public void AutoLogScopeLogsStartAndStopInsideItsScope()
        {
            var memory = TestLogging.ConfigureMemory();

            using (var scope = new AutoLogScope(_log, "Import"))
            {
                _log.Info("working");
                Assert.NotEqual(Guid.Empty, scope.Id);
            }
            _log.Info("after");

            Assert.Equal(new[] { "Start: Import", "working", "Stop: Import", "after" }, memory.Messages());
            // The property is set on events inside the scope, including the Stop line, and is gone
            // after disposal.
            Assert.Equal("Import", memory.Single("working").Properties[LogScope.PropertyLogScopeName]);
            Assert.Equal("Import", memory.Single("Stop: Import").Properties[LogScope.PropertyLogScopeName]);
            Assert.Null(memory.Single("after").Properties[LogScope.PropertyLogScopeName]);
        }

        [Fact]
        public void ScopeWithoutANameIsNamedAfterTheCallingMethod()
        {
            var memory = TestLogging.ConfigureMemory();

            using (new AutoLogScope(_log))
            {
            }

            // With no name given, the scope uses the full name of the caller's declaring type plus
            // the method name.
            Assert.Equal("Start: " + typeof(LogScopeTests).FullName + "." + nameof(ScopeWithoutANameIsNamedAfterTheCallingMethod), memory.Messages()[0]);
        }

        [Fact]
        public void WrapLogsTheErrorAndRethrows()
        {
            var memory = TestLogging.ConfigureMemory();

            Assert.Equal(3, LogScope.Wrap(() => 3, "Sum", _log));
            var thrown = Assert.Throws<InvalidOperationException>(() =>
                AutoLogScope.Wrap(() => throw new InvalidOperationException("broken"), "Load", _log));

            // The error is logged inside the scope, before Stop, with the thrown exception object
            // attached and the scope name set.
            Assert.Equal(new[] { "Start: Load", "An unexpected error occured: broken", "Stop: Load" }, memory.Messages());
            Assert.Same(thrown, memory.Single("An unexpected error occured: broken").ExceptionObject);
            Assert.Equal("Load", memory.Single("An unexpected error occured: broken").Properties[LogScope.PropertyLogScopeName]);
        }

        [Fact]
        public void PerformanceScopeLogsItsDurationUnderTheFrameworkSource()
        {
            var memory = TestLogging.ConfigureMemory();

            using (new PerformanceLogScope("Query"))
            {
            }

            // Only one event is logged: PerformanceLogScope writes no Start or Stop, just the
            // duration line. It is logged at INFO under a logger named from "Framework.", with a
            // Performance:Duration property.
            var line = Assert.Single(memory.GetEvents());
            Assert.StartsWith("Call of Query took ", line.RenderedMessage);
            Assert.Equal("INFO", line.Level.Name);
            Assert.StartsWith("Framework.", line.LoggerName);
            Assert.NotNull(line.Properties["Performance:Duration"]);
        }
    }
}
