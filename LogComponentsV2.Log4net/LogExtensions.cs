using System;
using log4net;

namespace LogComponentsV2.Log4net
{
    /// <summary>
    /// Typed overloads so a LogObject goes to the object-message overload of ILog and is rendered
    /// by the configured renderer.
    /// </summary>
    public static class LogExtensions
    {
        public static void Fatal(this ILog log, LogObject logObject)
        {
            // The cast selects the ILog overload, avoiding a recursive call to this extension.
            log.Fatal((object)logObject);
        }

        public static void Fatal(this ILog log, LogObject logObject, Exception exception)
        {
            log.Fatal((object)logObject, exception);
        }

        public static void Error(this ILog log, LogObject logObject)
        {
            log.Error((object)logObject);
        }

        public static void Error(this ILog log, LogObject logObject, Exception exception)
        {
            log.Error((object)logObject, exception);
        }

        public static void Warn(this ILog log, LogObject logObject)
        {
            log.Warn((object)logObject);
        }

        public static void Warn(this ILog log, LogObject logObject, Exception exception)
        {
            log.Warn((object)logObject, exception);
        }

        public static void Info(this ILog log, LogObject logObject)
        {
            log.Info((object)logObject);
        }

        public static void Info(this ILog log, LogObject logObject, Exception exception)
        {
            log.Info((object)logObject, exception);
        }

        public static void Debug(this ILog log, LogObject logObject)
        {
            log.Debug((object)logObject);
        }

        public static void Debug(this ILog log, LogObject logObject, Exception exception)
        {
            log.Debug((object)logObject, exception);
        }
    }
}
