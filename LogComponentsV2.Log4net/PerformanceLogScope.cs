/*
 * Times a block from construction to disposal and logs the duration under a logger named
 * LogSources.Framework, a dot and the calling method. It logs at Error above 20000 ms, Warn above
 * 5000 ms and Info otherwise; for example, 5000 ms gives Info and 5001 ms gives Warn.
 */
using System.Diagnostics;

using log4net;

namespace LogComponentsV2.Log4net
{
    public class PerformanceLogScope : LogScope
    {
        private readonly Stopwatch _watch;

        private const string PerformanceLogScopeDurationPropertyName = "Performance:Duration";
        private const int WarnLevelDuration = 5000;
        private const int ErrorLevelDuration = 20000;

        public PerformanceLogScope()
            : this(LogScope.GetMethodName())
        {

        }

        public PerformanceLogScope(string name)
            : base(LogSources.Framework + "." + LogScope.GetMethodName(), name)
        {
            _watch = Stopwatch.StartNew();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            _watch.Stop();
            var durationMs = _watch.ElapsedMilliseconds;

            // The duration is a thread property only for this one entry and is cleared after it.
            ThreadContext.Properties[PerformanceLogScopeDurationPropertyName] = durationMs;

            if (durationMs > ErrorLevelDuration)
            {
                Log.Error($"Call of {Name} took {durationMs} ms");
            }
            else if (durationMs > WarnLevelDuration)
            {
                Log.Warn($"Call of {Name} took {durationMs} ms");
            }
            else
            {
                Log.Info($"Call of {Name} took {durationMs} ms");
            }

            ThreadContext.Properties[PerformanceLogScopeDurationPropertyName] = null;
        }
    }
}
