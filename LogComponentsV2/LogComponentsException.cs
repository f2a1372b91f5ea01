/*
 * The root of the library's exception types. It derives from System.Exception and only provides
 * the three usual constructors, which pass message and inner exception through.
 */
using System;

namespace LogComponentsV2
{
    public class LogComponentsException : Exception
    {
        public LogComponentsException()
        {
        }

        public LogComponentsException(string message)
            : base(message)
        {
        }

        public LogComponentsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
