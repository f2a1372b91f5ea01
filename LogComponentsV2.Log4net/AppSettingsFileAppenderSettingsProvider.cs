/*
 * Reads the rolling-file appender's base path, component name and conversion pattern from app
 * settings through a replaceable IConfigurationSettingsProvider, which starts as the factory's
 * default. DefaultRollingFileAppender uses an instance of it as its initial provider.
 */
using System;

using Raltelio.Configuration;

using log4net.Layout;

namespace LogComponentsV2.Log4net
{
    public class AppSettingsFileAppenderSettingsProvider : IFileAppenderSettingsProvider
    {
        private const string BasePathSettingKey = "LogComponents_BasePath";
        private const string DefaultConversionPatternSettingsKey = "LogComponents_Pattern";
        private const string LoggingComponentSettingsKey = "LogComponents_Component";

        /// <summary>
        /// Created when the instance is constructed; assigning ConfigurationSettingsProvider later
        /// changes the source for all three getters.
        /// </summary>
        private IConfigurationSettingsProvider _configurationSettingsProvider = new ConfigurationSettingsProviderFactory().CreateDefault();

        public IConfigurationSettingsProvider ConfigurationSettingsProvider
        {
            get
            {
                return _configurationSettingsProvider;
            }
            set
            {
                _configurationSettingsProvider = value;
            }
        }

        public string GetBasePath()
        {
            return ConfigurationSettingsProvider.GetAppSetting(BasePathSettingKey);
        }

        public string GetLoggingComponentName()
        {
            return ConfigurationSettingsProvider.GetAppSetting(LoggingComponentSettingsKey);
        }

        public ILayout GetDefaultLayout()
        {
            string pattern = ConfigurationSettingsProvider.GetAppSetting(DefaultConversionPatternSettingsKey);
            if (!String.IsNullOrEmpty(pattern))
            {
                return new PatternLayout(pattern);
            }

            // A missing or empty pattern gives null, so an appender that asks for a default layout
            // keeps none.
            return null;
        }
    }
}
