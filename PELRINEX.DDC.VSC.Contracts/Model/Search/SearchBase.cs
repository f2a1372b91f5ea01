using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using PELRINEX.DDC.VSC.Contracts.Properties;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    #region Search classes

    /// <summary>
    /// Abstract base class for search objects.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public abstract class SearchBase : IXmlSerializable
    {
        /// <summary>
        /// The internal search parameters
        /// </summary>
        private Dictionary<string, IList<BaseCriterion>> _criteria = new Dictionary<string, IList<BaseCriterion>>();

        /// <summary>
        /// Gets the <see cref="SearchKind"/> value of the search object.
        /// </summary>
        public abstract SearchKind Kind { get; }

        /// <summary>
        /// Gets the <see cref="BaseCriterion">criteria</see> from all key lists.
        /// </summary>
        /// <value>All criteria.</value>
        public IEnumerable<BaseCriterion> AllCriteria
        {
            get
            {
                // Flattens all key lists in dictionary order, lazily, so it reflects later
                // changes.
                return _criteria.Values.SelectMany(l => l, (l, i) => i);
            }
        }

        /// <summary>
        /// Gets the criterion list.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Returns the criteria list for the specified key.</returns>
        private IList<BaseCriterion> GetCriterionList(string key)
        {
            IList<BaseCriterion> list;

            // A missing key creates and stores an empty list, so even Remove and Contains leave an
            // entry behind.
            if (!_criteria.TryGetValue(key, out list))
            {
                list = new List<BaseCriterion>();
                _criteria.Add(key, list);
            }

            return list;
        }

        /// <summary>
        /// Clears the current search object.
        /// </summary>
        public virtual void Clear()
        {
            _criteria.Clear();
        }

        /// <summary>
        /// Adds the given criterion to the search object.
        /// </summary>
        /// <param name="criterion">The <see cref="BaseCriterion"/> to add.</param>
        public virtual void Add(BaseCriterion criterion)
        {
            if (criterion == null)
            {
                // Rejected early, because the Key lookup below would otherwise throw a
                // NullReferenceException.
                throw new ArgumentNullException("criterion");
            }

            // Criteria are grouped by Key; duplicates are allowed in a list.
            GetCriterionList(criterion.Key).Add(criterion);
        }

        /// <summary>
        /// Removes the given criterion from the search object.
        /// </summary>
        /// <param name="criterion">The <see cref="BaseCriterion"/> to remove.</param>
        public virtual bool Remove(BaseCriterion criterion)
        {
            if (criterion == null)
            {
                throw new ArgumentNullException("criterion");
            }

            // Returns false when absent; the removal depends on the criterion's own Equals.
            return GetCriterionList(criterion.Key).Remove(criterion);
        }

        /// <summary>
        /// Determines whether the specified criterion is contained within this instance.
        /// </summary>
        /// <param name="criterion">The criterion to search for.</param>
        /// <returns><c>true</c> if the specified criterion is contained within this instance; otherwise, <c>false</c>.</returns>
        public virtual bool Contains(BaseCriterion criterion)
        {
            if (criterion == null)
            {
                throw new ArgumentNullException("criterion");
            }

            // Only the list for the criterion's key is searched.
            return GetCriterionList(criterion.Key).Contains(criterion);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Liefert immer <see langword="null"/>.
        /// </summary>
        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The XML stream from which the object is deserialized.</param>
        /// <exception cref="XmlException">Thrown when the <paramref name="reader"/> does not contain the expected data.</exception>
        public virtual void ReadXml(XmlReader reader)
        {
            // Expects the AllCriteria element written by WriteXml; anything else throws.
            if (reader.ReadToDescendant("AllCriteria"))
            {
                // The element holds an escaped XML document that is decoded with its own
                // serializer.
                string xml = reader.ReadElementString();
                // Steps past the wrapper's end tag so the outer reader resumes correctly.
                reader.ReadEndElement();

                XmlSerializer serializer = new XmlSerializer(typeof(List<CriteriaList>));
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                {
                    var result = (List<CriteriaList>)serializer.Deserialize(stream);
                    // Cleared only after a successful parse, so malformed XML leaves the existing
                    // criteria untouched.
                    Clear();
                    foreach (var c in result)
                    {
                        var list = GetCriterionList(c.Key);
                        // A list without Criteria deserialises as null and makes this loop throw.
                        foreach (var i in c.Criteria)
                        {
                            // Each criterion must recompute the key of the list it came from,
                            // which keeps the grouping used by Add intact.
                            if (i.Key == c.Key)
                            {
                                list.Add(i);
                            }
                            else
                            {
                                throw new XmlException(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        LocalizedResources.XmlReadKeyMismatch,
                                        i.Key,
                                        c.Key));
                            }
                        }
                    }
                }
            }
            else
            {
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, "AllCriteria"));
            }
        }

        /// <summary>
        /// Converts an object into its XML representation and stores it in the specified stream.
        /// </summary>
        /// <param name="writer">The XmlWriter stream to which the object is serialized.</param>
        public virtual void WriteXml(XmlWriter writer)
        {
            // Each key list becomes a CriteriaList, since XmlSerializer cannot serialise the
            // dictionary directly.
            var list = _criteria.Select(i =>
                {
                    var criteria = new CriteriaList
                    {
                        Key = i.Key,
                        Criteria = i.Value.ToArray()
                    };

                    return criteria;
                })
                .ToList();

            using (var stream = new MemoryStream())
            {
                // Derived criterion types are resolved through the XmlInclude attributes on
                // BaseCriterion.
                var serializer = new XmlSerializer(list.GetType());
                serializer.Serialize(stream, list);
                // Written as escaped text, and ReadXml reads it back with ReadElementString.
                writer.WriteElementString("AllCriteria", Encoding.UTF8.GetString(stream.ToArray()));
            }
        }

        #endregion
    }

    #endregion
}
