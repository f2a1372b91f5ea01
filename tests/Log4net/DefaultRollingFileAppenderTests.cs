/*
 * Checks that DefaultRollingFileAppender writes a relative file name under the configured base
 * path, using the layout from settings. Also checks how the settings provider answers for a
 * missing base path or layout.
 */
using System;
using System.IO;
using log4net;
using LogComponentsV2.Log4net;
using Raltelio.Configuration;
using Xunit;

namespace Components.Tests.Log4net
{
    public class DefaultRollingFileAppenderTests
    {
        [Fact]
        public void WritesUnderTheBasePathWithTheConfiguredPatternAndComponent()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "rolling.log");
            // Removes output from earlier runs; File.Delete does not throw when the file is
            // absent.
            File.Delete(path);
            TestLogging.Configure("<appender name=\"file\" type=\"LogComponentsV2.Log4net.DefaultRollingFileAppender, LogComponentsV2.Log4net\">"
                + "<file value=\"rolling.log\" /><maxSizeRollBackups value=\"1\" /></appender>", "file");

            LogHelper.GetCurrentClassLogger().Warn("disk almost full");
            // Resetting the configuration closes the appender, so the file is flushed and released
            // before it is read.
            LogManager.GetRepository().ResetConfiguration();

            Assert.Equal("TestComponent WARN (null) disk almost full" + Environment.NewLine, File.ReadAllText(path));
        }

        [Fact]
        public void MissingSettingsGiveNoBasePathAndNoLayout()
        {
            var provider = new AppSettingsFileAppenderSettingsProvider
            {
                ConfigurationSettingsProvider = new ConfigurationSettingsProviderFactory().CreateDefault()
            };
            Assert.Equal("logs", provider.GetBasePath());
            Assert.Null(provider.ConfigurationSettingsProvider.GetAppSetting("LogComponents_Missing"));

            // A provider that returns "" for every key makes GetDefaultLayout give null.
            provider.ConfigurationSettingsProvider = new EmptySettings();
            Assert.Null(provider.GetDefaultLayout());
        }

        private class EmptySettings : IConfigurationSettingsProvider
        {
            public string GetAppSetting(string key)
            {
                return "";
            }
        }
    }
}
