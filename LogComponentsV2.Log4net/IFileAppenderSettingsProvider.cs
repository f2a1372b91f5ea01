/*
 * Supplies base path, component name and default layout to DefaultRollingFileAppender.
 */
using log4net.Layout;

namespace LogComponentsV2.Log4net
{
    public interface IFileAppenderSettingsProvider
    {
        string GetBasePath();
        string GetLoggingComponentName();
        ILayout GetDefaultLayout();
    }
}
