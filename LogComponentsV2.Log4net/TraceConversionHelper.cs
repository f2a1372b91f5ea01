/*
 * Converts log levels between log4net and System.Diagnostics TraceEventType, both as objects and
 * as strings. String overloads return their input unchanged when it cannot be converted, while the
 * typed ones return null.
 */
using System;
using System.Diagnostics;

using log4net;
using log4net.Core;

namespace LogComponentsV2.Log4net
{
    public class TraceConversionHelper
    {
        public static string ConvertToTraceEventType(string log4netLogLevel)
        {
            // For example, "WARN" maps to Level.Warn, then Warning, and is returned as "Warning";
            // an unknown, empty or null name comes back as given.
            return ConvertToTraceEventType(GetLog4netLevelFromString(log4netLogLevel))?.ToString()
                ?? log4netLogLevel;
        }

        private static Level GetLog4netLevelFromString(string log4netLogLevel)
        {
            if (String.IsNullOrWhiteSpace(log4netLogLevel))
            {
                return null;
            }

            // The logger serves only to reach the default repository's level map; an unknown name
            // gives null.
            var defaultLogger = LogHelper.GetCurrentClassLogger();
            return defaultLogger.Logger.Repository.LevelMap[log4netLogLevel];
        }

        public static TraceEventType? ConvertToTraceEventType(Level log4netLogLevel)
        {
            if (log4netLogLevel == null)
            {
                return null;
            }

            if (log4netLogLevel.Equals(Level.Debug) ||
                log4netLogLevel.Equals(Level.Fine) ||
                log4netLogLevel.Equals(Level.Finer) ||
                log4netLogLevel.Equals(Level.Finest) ||
                log4netLogLevel.Equals(Level.Trace) ||
                log4netLogLevel.Equals(Level.Verbose))
            {
                // These six collapse to Verbose, which converts back to Debug.
                return TraceEventType.Verbose;
            }

            // Notice sits between Info and Warn in log4net and is reported as Information.
            if (log4netLogLevel.Equals(Level.Info) ||
                log4netLogLevel.Equals(Level.Notice))
            {
                return TraceEventType.Information;
            }

            if (log4netLogLevel.Equals(Level.Warn))
            {
                return TraceEventType.Warning;
            }

            if (log4netLogLevel.Equals(Level.Error))
            {
                return TraceEventType.Error;
            }

            if (log4netLogLevel.Equals(Level.Critical) ||
                log4netLogLevel.Equals(Level.Fatal) ||
                log4netLogLevel.Equals(Level.Emergency))
            {
                // These three all become Critical, which converts back to Fatal.
                return TraceEventType.Critical;
            }

            // Any other level, such as Alert, Severe, Off or All, has no TraceEventType.
            return null;
        }

        public static string ConvertToLog4netLevel(string eventType)
        {
            // The parse ignores case, so "warning" gives "WARN".
            if (Enum.TryParse(eventType, true, out TraceEventType parsedEventType))
            {
                // A numeric string that parses to an undefined value gives no level and comes back
                // unchanged.
                return ConvertToLog4netLevel(parsedEventType)?.ToString() ?? eventType;
            }

            return eventType;
        }

        public static Level ConvertToLog4netLevel(TraceEventType eventType)
        {
            switch (eventType)
            {
                case TraceEventType.Critical:
                    return Level.Fatal;
                case TraceEventType.Error:
                    return Level.Error;
                case TraceEventType.Warning:
                    return Level.Warn;
                case TraceEventType.Information:
                // Start and Stop become Info, and Suspend, Resume and Transfer become Trace; Trace
                // maps back to Verbose, so these kinds do not round-trip.
                case TraceEventType.Start:
                case TraceEventType.Stop:
                    return Level.Info;
                case TraceEventType.Verbose:
                    return Level.Debug;
                case TraceEventType.Suspend:
                case TraceEventType.Resume:
                case TraceEventType.Transfer:
                    return Level.Trace;
                default:
                    return null;
            }
        }
    }
}
