/*
 * Gives loggers named after the calling class, found by parsing the text of
 * Environment.StackTrace. It also flushes every buffering appender in the default repository,
 * either on demand or from a periodic timer. The timer is held in one static field, so starting it
 * again replaces the earlier one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

using log4net;
using log4net.Appender;
using log4net.Repository;

namespace LogComponentsV2.Log4net
{
    public static class LogHelper
    {
        /// <summary>
        /// The reference also keeps the timer from being collected while it should keep firing.
        /// </summary>
        private static Timer _flushBufferTimer;

        private static ILoggerRepository GetDefaultRepository()
        {
            return LogManager.GetRepository();
        }

        /// <summary>
        /// NoInlining keeps this method as the frame that GetCallingClassFullName skips, so the
        /// logger is named after the caller even where the JIT would inline a method this small.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog GetCurrentClassLogger()
        {
            var callingClassName = GetCallingClassFullName();

            return LogManager.GetLogger(GetDefaultRepository().Name, callingClassName);
        }

        public static ILog GetLoggerFromDefaultRepository(string logger)
        {
            return LogManager.GetLogger(logger);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCallingClassFullName()
        {
            // Frames are skipped in this order: the System.Environment frames that build the
            // trace, then this method and its direct caller, so a direct call from a method of
            // class A returns the class that called A.
            int skipMethodCount = 2;
            var fullname = string.Empty;
            var stackTraceFrames = Environment.StackTrace.Replace("\r", "").Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < stackTraceFrames.Length; i++)
            {
                // Token 0 is the word before the name, e.g. "at"; token 1 is the qualified method,
                // such as "Ns.Type.Method".
                var qualifiedMethodName = stackTraceFrames[i].Split(new[] { " ", "<>", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)[1];
                var lastDotIndex = qualifiedMethodName.LastIndexOf(".", StringComparison.Ordinal);
                if (lastDotIndex > 0)
                {
                    // For a constructor "Ns.Type..ctor" the last dot precedes "ctor", so the
                    // substring is "Ns.Type." and TrimEnd leaves "Ns.Type".
                    fullname = qualifiedMethodName.Substring(0, lastDotIndex).TrimEnd('.');

                    if (!fullname.StartsWith("System.Environment") && skipMethodCount > 0)
                    {
                        i += skipMethodCount - 1; 
                        skipMethodCount = 0;
                        continue;
                    }

                    // Framework frames after the skipped ones, such as reflection, are passed
                    // over; if no other frame follows, the class of the last frame read is
                    // returned.
                    if (!fullname.StartsWith("System."))
                    {
                        break;
                    }
                }
            }
            return fullname;
        }

        public static void FlushBufferAppenders()
        {
            var appenders = LogManager.GetRepository(GetDefaultRepository().Name)
                .GetAppenders();

            foreach (var appender in appenders)
            {
                var bufferedAppender = appender as BufferingAppenderSkeleton;
                if (bufferedAppender != null)
                {
                    bufferedAppender.Flush();
                }
            }
        }

        public static void StartFlushBufferTimer(TimeSpan bufferFlushTimout)
        {
            _flushBufferTimer?.Dispose();

            // Callbacks run on pool threads; a zero interval flushes once at once, because a
            // period of zero stops repeating.
            _flushBufferTimer = new Timer(state =>
            {
                FlushBufferAppenders();
            }, null, (long)bufferFlushTimout.TotalMilliseconds, (long)bufferFlushTimout.TotalMilliseconds);
        }

        public static void StopFlushBufferTimer()
        {
            _flushBufferTimer?.Dispose();
        }
    }
}
