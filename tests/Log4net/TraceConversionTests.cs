/*
 * Checks TraceConversionHelper's mapping between log4net level names and TraceEventType names in
 * both directions, and its Level overload. Also checks TraceLevelLayout, including what comes back
 * for input with no mapping.
 */
using System;
using System.Diagnostics;
using LogComponentsV2.Log4net;
using log4net.Core;
using Xunit;

namespace Components.Tests.Log4net
{
    public class TraceConversionTests
    {
        [Fact]
        public void ConvertsLevelNamesToTraceEventTypesAndBack()
        {
            // The string overload answers with the TraceEventType name as a string.
            Assert.Equal("Information", TraceConversionHelper.ConvertToTraceEventType("INFO"));
            Assert.Equal("Critical", TraceConversionHelper.ConvertToTraceEventType("FATAL"));
            Assert.Equal("WARN", TraceConversionHelper.ConvertToLog4netLevel("warning"));
            Assert.Equal("INFO", TraceConversionHelper.ConvertToLog4netLevel("Start"));
            // The layout returns a boxed TraceEventType, hence the comparison as object.
            Assert.Equal<object>(TraceEventType.Error, new TraceLevelLayout().Format(new LoggingEvent(
                new LoggingEventData { Level = Level.Error, TimeStampUtc = DateTime.UtcNow })));
            // Alert has no mapping, so the layout gives null.
            Assert.Null(new TraceLevelLayout().Format(new LoggingEvent(
                new LoggingEventData { Level = Level.Alert, TimeStampUtc = DateTime.UtcNow })));
        }

        [Fact]
        public void NoticeIsInformation()
        {
            Assert.Equal(TraceEventType.Information, TraceConversionHelper.ConvertToTraceEventType(Level.Notice));
            Assert.Equal(TraceEventType.Verbose, TraceConversionHelper.ConvertToTraceEventType(Level.Fine));
        }

        [Fact]
        public void UnknownInputComesBackUnchanged()
        {
            // Unmapped strings pass through unchanged, including the empty string, while the Level
            // overload gives null for Off.
            Assert.Equal("LOUD", TraceConversionHelper.ConvertToTraceEventType("LOUD"));
            Assert.Equal("", TraceConversionHelper.ConvertToTraceEventType(""));
            Assert.Null(TraceConversionHelper.ConvertToTraceEventType(Level.Off));
            // "7" is not parsed as a number, and lowercase "loud" keeps its case.
            Assert.Equal("7", TraceConversionHelper.ConvertToLog4netLevel("7"));
            Assert.Equal("loud", TraceConversionHelper.ConvertToLog4netLevel("loud"));
        }
    }
}
