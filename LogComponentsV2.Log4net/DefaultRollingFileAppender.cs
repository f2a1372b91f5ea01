/*
 * A log4net RollingFileAppender that, on activation, takes a missing layout and a base-path prefix
 * for its file from a static settings provider, and, unless UseDefaultSettings is false, forces
 * size-based rolling with minimal locking and UTC dates. Setting the provider also publishes the
 * component name as a global log4net property under LoggingComponentNamePropertyName, so layouts
 * can print it.
 */
using System;
using System.IO;

using log4net;
using log4net.Appender;
using log4net.Util;

namespace LogComponentsV2.Log4net
{
    public class DefaultRollingFileAppender : RollingFileAppender
    {
        public const string LoggingComponentNamePropertyName = "LogComponents:ComponentName";

        public bool UseDefaultSettings { get; set; } = true;

        private static IFileAppenderSettingsProvider _fileAppenderSettingsProvider;
        static DefaultRollingFileAppender()
        {
            FileAppenderSettingsProvider = new AppSettingsFileAppenderSettingsProvider();
        }

        public static IFileAppenderSettingsProvider FileAppenderSettingsProvider
        {
            get
            {
                return _fileAppenderSettingsProvider;
            }
            set
            {
                _fileAppenderSettingsProvider = value;

                // Assigning null clears the provider but leaves the last published component name
                // in GlobalContext.
                if (_fileAppenderSettingsProvider != null)
                {
                    GlobalContext.Properties[LoggingComponentNamePropertyName] = _fileAppenderSettingsProvider.GetLoggingComponentName();
                }
            }
        }

        public override void ActivateOptions()
        {
            string basePath = string.Empty;
            if (FileAppenderSettingsProvider != null)
            {
                if (Layout == null)
                {
                    Layout = FileAppenderSettingsProvider.GetDefaultLayout();
                }
                basePath = FileAppenderSettingsProvider.GetBasePath();

                // Path.Combine keeps a rooted File as it is; a relative one is prefixed, e.g. base
                // "logs" and File "svc.log" give "logs", a separator and "svc.log".
                if (!String.IsNullOrEmpty(basePath) && !String.IsNullOrEmpty(this.File))
                {
                    this.File = Path.Combine(basePath, this.File);
                }
            }

            // These assignments overwrite the same settings given in configuration: one active
            // file of at most 10MB, rolled into ten numbered backups, opened only while each write
            // runs.
            if (UseDefaultSettings)
            {
                this.LockingModel = new MinimalLock();
                this.RollingStyle = RollingMode.Size;
                this.MaxSizeRollBackups = 10;
                this.MaximumFileSize = "10MB";

                this.StaticLogFileName = true;

                this.DateTimeStrategy = new InternalUniversalDateTimeStrategy();
            }

            base.ActivateOptions();
        }

        /// <summary>
        /// In stead of working with Localtime for file rolling, work with UTC-time.
        /// This is necessary because additional properties are run through an IPatternConverter, which applies local time.
        /// </summary>
        private class InternalUniversalDateTimeStrategy : IDateTime
        {
            public DateTime Now
            {
                get
                {
                    return DateTime.UtcNow;
                }
            }
        }
    }
}
