namespace Raltelio.Configuration
{
    public class ConfigurationSettingsProviderFactory
    {
        /// <summary>
        /// Each call returns a new provider that holds no state of its own.
        /// </summary>
        public IConfigurationSettingsProvider CreateDefault()
        {
            return new AppSettingsConfigurationSettingsProvider();
        }
    }
}
