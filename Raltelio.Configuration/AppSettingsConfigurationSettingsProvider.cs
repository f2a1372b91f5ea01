using System.Configuration;

namespace Raltelio.Configuration
{
    /// <summary>
    /// Reads the process's app settings on every call, so a refreshed section is seen at once.
    /// </summary>
    public class AppSettingsConfigurationSettingsProvider : IConfigurationSettingsProvider
    {
        public string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
