/*
 * Adds ILog overloads that take a LogObject at each level from Debug to Fatal, with and without an
 * exception. Each passes the object on unchanged as the message at the same level, leaving its
 * rendering to log4net.
 */
using System;
using log4net;

namespace LogComponentsV2.Log4net
{
    public static class LogExtensions
    {
        public static void Fatal(this ILog log, LogObject logObject)
        {
            // ILog's instance method taking an object is bound here instead of this extension,
            // because instance methods win overload resolution, so the call does not recurse.
            log.Fatal(logObject);
        }

        public static void Fatal(this ILog log, LogObject logObject, Exception exception)
        {
            log.Fatal(logObject, exception);
        }

        public static void Error(this ILog log, LogObject logObject)
        {
            log.Error(logObject);
        }

        public static void Error(this ILog log, LogObject logObject, Exception exception)
        {
            log.Error(logObject, exception);
        }

        public static void Warn(this ILog log, LogObject logObject)
        {
            log.Warn(logObject);
        }

        public static void Warn(this ILog log, LogObject logObject, Exception exception)
        {
            log.Warn(logObject, exception);
        }

        public static void Info(this ILog log, LogObject logObject)
        {
            log.Info(logObject);
        }

        public static void Info(this ILog log, LogObject logObject, Exception exception)
        {
            log.Info(logObject, exception);
        }

        public static void Debug(this ILog log, LogObject logObject)
        {
            log.Debug(logObject);
        }

        public static void Debug(this ILog log, LogObject logObject, Exception exception)
        {
            log.Debug(logObject, exception);
        }
    }
}
