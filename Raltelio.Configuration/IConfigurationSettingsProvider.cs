namespace Raltelio.Configuration
{
    /// <summary>
    /// Source of configuration settings; a key that is not configured gives null.
    /// </summary>
    public interface IConfigurationSettingsProvider
    {
        string GetAppSetting(string key);
    }
}
