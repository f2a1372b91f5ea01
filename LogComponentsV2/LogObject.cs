/*
 * Records one log entry: message, entity, attributes, creation time and an optional LogItem tree
 * under Content. CreationDate is set at construction. Close, also run by Dispose, stores the
 * elapsed whole milliseconds in Duration, so a using block times the work it wraps. AddItem
 * creates the root item on first use.
 */
using System;
using System.Collections.Generic;

namespace LogComponentsV2
{
    public class LogObject : AttributeBase, IDisposable
    {
        public const string Unknown = "Unknown";

        public DateTime? CreationDate { get; private set; }
        public string Entity { get; private set; }
        public string Message { get; set; }
        public LogItem Content { get; set; }
        public int? Duration { get; set; }

        public LogObject() : this(null)
        {
        }
        public LogObject(string message) : this(message, Unknown)
        {
        }
        public LogObject(string message, string entity) : this(message, entity, null)
        {
        }
        public LogObject(string message, string entity, IDictionary<string, object> attributes) : this(message, entity, attributes, null)
        {
            Message = message;
            Entity = entity ?? Unknown;
            // Repeats what the four-argument constructor already set, so CreationDate takes a
            // slightly later DateTime.Now.
            CreationDate = DateTime.Now;
        }

        public LogObject(string message, string entity, IDictionary<string, object> attributes, LogItem content) : base(attributes)
        {
            Message = message;
            Entity = entity ?? Unknown;
            CreationDate = DateTime.Now;
            Content = content;
        }

        public bool HasException()
        {
            return Content != null && Content.HasException();
        }
        public void Close()
        {
            if (CreationDate.HasValue)
            {
                var timespan = DateTime.Now.Subtract(CreationDate.Value);
                // The cast drops the fraction, so 1234.9 ms is stored as 1234. Each call measures
                // again from CreationDate.
                Duration = (int)timespan.TotalMilliseconds;
            }
        }

        public LogItem AddItem(string itemName)
        {
            if (string.IsNullOrEmpty(itemName))
                throw new ArgumentNullException("itemName");

            if (Content == null)
                Content = new LogItem("Content");

            return Content.AddChildItem(itemName);
        }

        public override string ToString()
        {
            return $"Entity: {Entity} Message: {Message ?? "null"}";
        }
        
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Disposal records the duration, so the using statement's end acts as Close.
            Close();
            GC.SuppressFinalize(this);
        }

        public static LogObject MessageOnly(string message)
        {
            // Attributes = null empties the attribute store through SetAttributes. A null
            // CreationDate makes Close leave Duration unset, and Entity stays null instead of
            // "Unknown".
            return new LogObject(message)
            {
                Attributes = null,
                CreationDate = default,
                Entity = null
            };
        }
    }
}
