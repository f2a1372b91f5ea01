/*
 * Stores named attribute values with a sort key, so reading Attributes returns a fresh read-only
 * snapshot ordered by that key. Both constructors go through the protected Attributes setter,
 * which replaces the whole store and numbers the source entries 0, 1, 2 in enumeration order.
 * AddAttribute rejects duplicate names, SetAttribute overwrites a value and moves it to the end,
 * and RemoveAttribute ignores unknown names. Each new entry's key is one past the largest held.
 * For example, a, b and c get 0, 1 and 2, and a later d gets 3.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LogComponentsV2
{
    /// <summary>
    /// Holds a value together with the key that fixes its position when the attributes are read
    /// back.
    /// </summary>
    internal class OrderedAttributeEntry
    {
        public int Order { get; set; }
        public object Value { get; set; }

        public OrderedAttributeEntry(object value, int order)
        {
            Order = order;
            Value = value;
        }
    }

    public abstract class AttributeBase
    {
        /// <summary>
        /// Replaced as a whole by SetAttributes, so code must not keep a reference to an earlier
        /// instance.
        /// </summary>
        private ConcurrentDictionary<string, OrderedAttributeEntry> _attributes;

        public IReadOnlyDictionary<string, object> Attributes
        {
            get { return CreateOrderedDictionary(); }
            protected set { SetAttributes(value); }
        }

        /// <summary>
        /// Passes an empty dictionary so that the store is created empty rather than left
        /// unassigned.
        /// </summary>
        protected AttributeBase() : this(new ConcurrentDictionary<string, object>())
        {
        }

        protected AttributeBase(IDictionary<string, object> attributes)
        {
            // A null argument passes null to the setter, and SetAttributes then creates an empty
            // store instead of failing.
            Attributes = attributes != null ? new ReadOnlyDictionary<string, object>(attributes) : null;
        }

        private IReadOnlyDictionary<string, object> CreateOrderedDictionary()
        {
            var dict = new Dictionary<string, object>();
            // Sorting on every read costs time in proportion to the number of attributes, and
            // callers get a separate copy each time.
            var orderedDictionary = _attributes.OrderBy(keyValuePair => keyValuePair.Value.Order);
            foreach (var item in orderedDictionary)
            {
                dict.Add(item.Key, item.Value.Value);
            }
            return new ReadOnlyDictionary<string, object>(dict);
        }

        public void AddAttribute(string name, object value)
        {
            // On a duplicate name nothing is stored and the existing value keeps both its value
            // and its position.
            if (!_attributes.TryAdd(name, CreateAttributeEntry(value)))
            {
                throw new InvalidOperationException($"Unable to add attribute '{name}' key already exists!");
            }
        }
        /// <summary>
        /// Order is one past the highest order held, so after removals a new entry still sorts last.
        /// </summary>
        private OrderedAttributeEntry CreateAttributeEntry(object value)
        {
            return new OrderedAttributeEntry(value, _attributes.IsEmpty ? 0 : _attributes.Values.Max(entry => entry.Order) + 1);
        }
        /// <summary>
        /// Overwriting an existing name also gives it a new order, one past the highest held.
        /// </summary>
        public void SetAttribute(string name, object value)
        {
            _attributes[name] = CreateAttributeEntry(value);
        }

        public object GetAttribute(string name)
        {
            // Goes through the Attributes getter, so a single lookup builds the whole sorted
            // snapshot.
            return _attributes.ContainsKey(name) ? Attributes[name] : null;
        }

        public void RemoveAttribute(string name)
        {
            if (_attributes.ContainsKey(name))
            {
                OrderedAttributeEntry value;
                _attributes.TryRemove(name, out value);
            }
        }

        /// <summary>
        /// Throws at the first duplicate key, and entries added before it remain in the store.
        /// </summary>
        public void AddAttributes(IDictionary<string, object> attributes)
        {
            if (attributes == null)
                return;

            foreach (var keyValuePair in attributes)
            {
                AddAttribute(keyValuePair.Key, keyValuePair.Value);
            }
        }

        private void SetAttributes(IReadOnlyDictionary<string, object> sourceDictionary)
        {
            var order = 0;
            // The captured counter is increased once per pair as the ConcurrentDictionary
            // constructor enumerates the selection, so the source order becomes the key order.
            _attributes = sourceDictionary == null ? new ConcurrentDictionary<string, OrderedAttributeEntry>() : new ConcurrentDictionary<string, OrderedAttributeEntry>(sourceDictionary.Select(keyValuePair => new KeyValuePair<string, OrderedAttributeEntry>(keyValuePair.Key, new OrderedAttributeEntry(keyValuePair.Value, order++))));
        }
    }
}
