using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using PELRINEX.DDC.VSC.Contracts.Properties;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
    /// <summary>
    /// Repräsentiert eine Struktur innerhalb der Ergebnisvorschau.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class StructureItem : IXmlSerializable, ISerializable
    {
        /// <summary>
        /// Gibt die Id der Struktur als Wert oder legt sie fest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gibt die Art der Struktur als <see cref="StructureItemKind"/>-Wert zurück oder legt sie fest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public StructureItemKind Kind { get; set; }

        /// <summary>Initialisiert eine neue Instanz der <see cref="StructureItem"/> Klasse.</summary>
        public StructureItem()
            : this(0, StructureItemKind.Unknown)
        {
        }

        /// <summary>
        /// Gibt die Struktur-Items und der Ihnen zugeordneten Zellen zurück.
        /// </summary>
        [DataMember(IsRequired = true)]
        public IDictionary<int, IList<int>> Values = new Dictionary<int, IList<int>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureItem"/> class.
        /// </summary>
        /// <param name="id">Id of the structure item.</param>
        /// <param name="kind"><see cref="StructureItemKind"/> of the item.</param>
        public StructureItem(int id, StructureItemKind kind)
        {
            // The parameterless constructor passes 0 and Unknown here; Values is already
            // initialised by its field initialiser before this body runs.
            Id = id;
            Kind = kind;
        }

        /// <summary>
        /// Liefert immer <see langword="null" />.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable convention; no schema is published for
            // this type.
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        /// <exception cref="XmlException">Thrown when the <paramref name="reader"/> does not contain the expected data.</exception>
        public void ReadXml(XmlReader reader)
        {
            // Moves into the element's children; the order must stay Id, Kind, Values, as written
            // by WriteXml, or ReadElementString throws.
            if (reader.ReadToDescendant("Id"))
            {
                Id = XmlConvert.ToInt32(reader.ReadElementString("Id"));
                // Enum.Parse is case-sensitive and throws on a name unknown to StructureItemKind.
                Kind = (StructureItemKind)Enum.Parse(typeof(StructureItemKind), reader.ReadElementString("Kind"));
                // Values holds an escaped XML document as text, which is decoded separately below.
                var xml = reader.ReadElementString("Values");
                // Consumes the wrapper's end tag so the outer reader continues after this element.
                reader.ReadEndElement();
                // Deserialised only after the reader has left the element, so a failure here
                // happens after the stream position has advanced.
                DeserializeValues(xml);
            }
            else
            {
                // No Id child counts as malformed input rather than an empty item.
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, "Id"));
            }
        }

        /// <summary>
        /// Converts an object into its XML representation and stores it in the specified stream.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            // XmlConvert keeps the number culture-invariant, matching XmlConvert.ToInt32 on read.
            writer.WriteElementString("Id", XmlConvert.ToString(Id));
            // Written by enum name, so renaming a StructureItemKind member breaks reading existing
            // data.
            writer.WriteElementString("Kind", Kind.ToString());
            // The nested XML document is written as escaped text, and ReadXml reads it back with
            // ReadElementString.
            writer.WriteElementString("Values", SerializeValues());
        }

        /// <summary>
        /// Serializes <see cref="Values"/>.
        /// </summary>
        /// <returns>The serialized values.</returns>
        private string SerializeValues()
        {
            // A null Values is serialised as an empty array instead of failing.
            var dictionary = Values ?? new Dictionary<int, IList<int>>();
            // Dictionary entries become key/array pairs because XmlSerializer cannot serialise
            // IDictionary.
            var array = dictionary.Select(i => new StructureItemValue
                                       {
                                           Key = i.Key,
                                           Value = (i.Value as int[]) ?? (i.Value != null ? i.Value.ToArray() : new int[0])
                                       }).ToArray();

            // XmlSerializer output goes to a byte buffer first, so the whole nested document can
            // be embedded as one string.
            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(array.GetType());
                serializer.Serialize(stream, array);
                // Decoded as UTF-8, the encoding XmlSerializer uses by default for a stream; the
                // text may start with a byte-order mark.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Deserializes <paramref name="xml"/>.
        /// </summary>
        /// <param name="xml">The XML to deserialize.</param>
        private void DeserializeValues(string xml)
        {
            // The type must match the StructureItemValue[] array written by SerializeValues.
            XmlSerializer serializer = new XmlSerializer(typeof(StructureItemValue[]));
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var array = (StructureItemValue[])serializer.Deserialize(stream);
                // Values is a public field and may have been set to null by a caller, so it is
                // recreated here.
                if (Values == null)
                {
                    Values = new Dictionary<int, IList<int>>();
                }
                else
                {
                    // Existing entries are dropped so the result reflects only the deserialised
                    // data.
                    Values.Clear();
                }

                foreach (var i in array)
                {
                    // Add throws ArgumentException on a duplicate key; a missing array becomes an
                    // empty one.
                    Values.Add(i.Key, i.Value ?? new int[0]);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureItem"/> class.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
        private StructureItem(SerializationInfo info, StreamingContext context)
        {
            // Names must match those written in GetObjectData.
            Id = info.GetInt32("Id");
            Kind = (StructureItemKind)info.GetValue("Kind", typeof(StructureItemKind));
            // Values is carried as the same XML string used by WriteXml, so both serialisation
            // paths share one format.
            DeserializeValues(info.GetString("Values"));
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo" /> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "Not used in this context")]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", Id);
            info.AddValue("Kind", Kind);
            // Stored as a string rather than the dictionary itself so that the binary format
            // matches the XML path.
            info.AddValue("Values", SerializeValues());
        }
    }
}
