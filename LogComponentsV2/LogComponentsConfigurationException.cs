/*
 * A subclass of LogComponentsException that adds no members. Its three constructors forward
 * message and inner exception to the base, so a handler that catches the base type also catches
 * this one.
 */
using System;

namespace LogComponentsV2
{
    public class LogComponentsConfigurationException : LogComponentsException
    {
        public LogComponentsConfigurationException()
        {
        }

        public LogComponentsConfigurationException(string message)
            : base(message)
        {
        }

        public LogComponentsConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
