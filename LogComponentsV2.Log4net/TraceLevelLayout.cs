/*
 * Renders each event's level as a TraceEventType, or null when it has no mapping.
 */
using log4net.Core;
using log4net.Layout;

namespace LogComponentsV2.Log4net
{
    public class TraceLevelLayout : IRawLayout
    {
        public object Format(LoggingEvent loggingEvent)
        {
            return TraceConversionHelper.ConvertToTraceEventType(loggingEvent.Level);
        }
    }
}
