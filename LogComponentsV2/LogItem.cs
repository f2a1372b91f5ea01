/*
 * Forms a tree of named nodes. Each node carries ordered attributes from AttributeBase, a text
 * value, exception texts and child nodes. The child list is guarded by a lock, and readers get
 * copies of it. Serialize turns a node into an XML element: attributes become XML attributes, and
 * each child is serialized recursively and imported as a nested element. HasException searches the
 * node and its descendants for recorded exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace LogComponentsV2
{
    public class LogItem : AttributeBase
    {
        private List<Exception> _exceptions;
        /// <summary>
        /// Stays null until AddException or the Exceptions setter assigns it, so readers of
        /// Exceptions must allow null.
        /// </summary>
        private List<string> _exceptionsAsString;
        private List<LogItem> _childItems;
        /// <summary>
        /// Created once in the parameterless constructor and never reassigned, so all threads lock
        /// the same object even when the list itself is replaced.
        /// </summary>
        private readonly object _childItemsLock;
        public string ItemName { get; internal set; }
        public string Value { get; set; }

        /// <summary>
        /// A copy taken under the lock, so it can be enumerated while children are added or removed.
        /// </summary>
        public IEnumerable<LogItem> ChildItems
        {
            get
            {
                lock (_childItemsLock)
                {
                    return _childItems.ToList();
                }
            }
            protected set
            {
                SetChildItems(value);
            }
        }

        public IEnumerable<string> Exceptions
        {
            get { return _exceptionsAsString; }
            // Copies the given sequence, so later changes to the caller's collection do not show
            // here; null clears the list.
            set { _exceptionsAsString = value == null ? null : new List<string>(value); }
        }

        public LogItem(string itemName) : this()
        {
            // Throws the same exception type for an empty name as for a null one.
            if (string.IsNullOrEmpty(itemName))
                throw new ArgumentNullException("itemName");

            ItemName = itemName;
        }
        /// <summary>
        /// Sets up the lock and an empty child list; ItemName stays null unless it is set
        /// afterwards.
        /// </summary>
        internal LogItem()
        {            
            _childItemsLock = new object();
            _childItems = new List<LogItem>();
        }

        public LogItem AddChildItem(string itemName)
        {
            if (itemName == null) throw new ArgumentNullException(nameof(itemName));
            // Unlike the public constructor, this separates null (ArgumentNullException) from
            // empty (ArgumentException).
            if (itemName.Length == 0) throw new ArgumentException($"Parameter {nameof(itemName)} can not empty", nameof(itemName));
            var logItem = new LogItem(itemName);

            lock (_childItemsLock)
            {
                _childItems.Add(logItem);
            }

            return logItem;
        }

        public void RemoveChildItem(LogItem item)
        {
            if (item == null)
                return;

            lock (_childItemsLock)
            {
                // LogItem does not override Equals, so this matches by reference and removes only
                // the first occurrence.
                if (_childItems.Contains(item))
                {
                    _childItems.Remove(item);
                }
            }
        }
        public void AddException(Exception exception)
        {
            if (exception == null)
                return;

            if (_exceptions == null)
                _exceptions = new List<Exception>();

            if (_exceptionsAsString == null)
                _exceptionsAsString = new List<string>();

            _exceptions.Add(exception);
            // The text is captured when the exception is added, so later changes to the exception
            // are not reflected.
            _exceptionsAsString.Add(exception.ToString());
        }

        public XmlNode Serialize()
        {
            var xmlDocument = new XmlDocument();
            // ItemName must be a valid XML element name, or CreateElement throws.
            XmlNode xmlNode = xmlDocument.CreateElement(ItemName);

            foreach (var keyValuePair in Attributes)
            {
                var xmlAttribute = xmlDocument.CreateAttribute(keyValuePair.Key);

                // A null attribute value becomes an empty XML attribute instead of being left out.
                xmlAttribute.Value = Attributes[keyValuePair.Key] != null ? Attributes[keyValuePair.Key].ToString() : "";

                xmlNode.Attributes.Append(xmlAttribute);
            }

            foreach (var logItem in ChildItems)
            {
                var xmlLogItem = logItem.Serialize();
                // Each child builds its element in its own XmlDocument, so it must be imported
                // before it can be appended here.
                var xmlImport = xmlDocument.ImportNode(xmlLogItem, true);
                xmlNode.AppendChild(xmlImport);
            }

            // Makes the element the document's root; the returned node still belongs to that
            // document.
            xmlDocument.AppendChild(xmlNode);

            return xmlNode;
        }

        public bool HasException()
        {
            if (Exceptions != null && Exceptions.Any())
                return true;

            // ChildItems is never null here because the getter returns a new list. Each access
            // copies it, and the check recurses into every child.
            return ChildItems != null && ChildItems.Any() && ChildItems.Count(x => x.HasException()) > 0; 
        }

        private void SetChildItems(IEnumerable<LogItem> childItems)
        {
            lock (_childItemsLock)
            {
                // Copies the sequence, so the caller's collection and this list stay independent;
                // null gives an empty list.
                _childItems = childItems == null ? new List<LogItem>() : childItems.ToList();
            }
        }
    }
}
