/*
 * Defines the data contracts for stations, broadcast lists and calculation results, each with
 * hand-written XML reading and writing. Every WriteXml emits child elements in a fixed order into
 * an element the caller has already opened. The matching ReadXml walks the same order from that
 * element's start tag and fails with XmlException when an expected element is missing. Broadcasts
 * are stored under a BroadcastBase element whose Type attribute holds the runtime class name, and
 * readers pick Broadcast, Advertising or TimeSegment from it. CalculationResult nests the rest:
 * scalar fields, then target groups and fact definitions through DataContractSerializer, then a
 * CalculationResultList whose items each hold one broadcast and per-target-group fact values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Reflection;
using PELRINEX.DDC.VSC.Contracts.Properties;
using System.Linq.Expressions;
using System.Collections;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	#region Station

	/// <summary>
	/// Equality and hashing use Id alone, so two stations with the same Id and different names
	/// compare equal and count as the same dictionary key; Name only affects ToString and XML.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public struct Station : IXmlSerializable
	{
		[DataMember(IsRequired = true)]
		public int Id { get; set; }
		[DataMember(IsRequired = true)]
		public string Name { get; set; }

		public static bool operator ==(Station s1, Station s2)
		{
			return s1.Equals(s2);
		}

		public static bool operator !=(Station s1, Station s2)
		{
			return !s1.Equals(s2);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Station))
			{
				return false;
			}

			return Id.Equals(((Station)obj).Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// Example: Id 7 with a null Name gives "7 - ".
		/// </summary>
		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "{0} - {1}", Id, Name ?? String.Empty);
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Expects the reader on the enclosing Station element, whose children must be Id then Name
		/// in that order; ReadElementString with a name throws XmlException on any other order.
		/// ReadEndElement then consumes the enclosing end tag.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			if (reader.ReadToDescendant(nameof(Id)))
			{
				Id = XmlConvert.ToInt32(reader.ReadElementString(nameof(Id)));
				Name = reader.ReadElementString(nameof(Name));
				reader.ReadEndElement();
			}
			else
			{
				throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, nameof(Id)));
			}
		}

		/// <summary>
		/// Writes only the two child elements; the caller opens and closes the wrapper, as
		/// BroadcastBase.WriteXml does with a Station element. A null Name is written as an empty
		/// element and so reads back as an empty string.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteElementString(nameof(Id), XmlConvert.ToString(Id));
			writer.WriteElementString(nameof(Name), Name ?? String.Empty);
		}
	}

	#endregion Station

	#region BroadcastList

	/// <summary>
	/// A named list of broadcasts that delegates the IList members to a private List, adding null
	/// checks only in Add and the indexer setter. Its XML form is the inherited Name followed by a
	/// Broadcasts element holding one BroadcastBase element per item.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class BroadcastList : Parameter, IList<BroadcastBase>, IXmlSerializable
	{
		#region Construction & Destruction

		public BroadcastList()
			: this(0)
		{
		}

		/// <summary>
		/// capacity only presizes the backing List; a negative value makes the List constructor
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		public BroadcastList(int capacity)
		{
			_items = new List<BroadcastBase>(capacity);
		}

		#endregion

		#region Public members

		public int IndexOf(BroadcastBase item)
		{
			return _items.IndexOf(item);
		}

		public void Insert(int index, BroadcastBase item)
		{
			_items.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			_items.RemoveAt(index);
		}

		public BroadcastBase this[int index]
		{
			get
			{
				return _items[index];
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(nameof(value));
				}
				_items[index] = value;
			}
		}

		public void Add(BroadcastBase item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}
			_items.Add(item);
		}

		public void Clear()
		{
			_items.Clear();
		}

		public bool Contains(BroadcastBase item)
		{
			return _items.Contains(item);
		}

		public void CopyTo(BroadcastBase[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get
			{
				return _items.Count;
			}
		}

		/// <summary>
		/// Always false here, because the only value ever assigned to the backing store is a List.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return _items.IsReadOnly;
			}
		}

		public bool Remove(BroadcastBase item)
		{
			return _items.Remove(item);
		}

		public IEnumerator<BroadcastBase> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}
		#endregion

		#region IXmlSerializable

		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads Name first, then requires a Broadcasts element. Existing items are cleared only
		/// once Broadcasts is found, so if it is missing the list keeps its items but Name has
		/// already been replaced.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			if (reader.ReadToDescendant(nameof(Name)))
			{
				Name = reader.ReadElementString() ?? String.Empty;

				if (reader.IsStartElement("Broadcasts"))
				{
					Clear();

					// The loop runs while the reader sits on a BroadcastBase start tag, so each
					// item's ReadXml has to consume its whole element and leave the reader on the
					// next sibling or on the Broadcasts end tag.
					if (reader.ReadToDescendant(nameof(BroadcastBase)))
					{
						while (reader.IsStartElement(nameof(BroadcastBase)))
						{
							BroadcastBase item;
							// The Type attribute picks the concrete class.
							var typename = reader.GetAttribute("Type");
							if (typename == nameof(Broadcast))
							{
								item = new Broadcast();
							}
							else if (typename == nameof(Advertising))
							{
								item = new Advertising();
							}
							else if (typename == nameof(TimeSegment))
							{
								item = new TimeSegment();
							}
							else
							{
								// A missing Type attribute gives a null typename and also lands
								// here, reported as an empty name.
								throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlUnknownType, typename ?? String.Empty));
							}

							item.ReadXml(reader);
							Add(item);
						}
						reader.ReadEndElement();
					}
					else
					{
						// An empty Broadcasts element has no descendant, so it is consumed as an
						// empty element instead.
						reader.ReadElementString();
					}
					// Closes the list's own root element.
					reader.ReadEndElement();
				}
				else
				{
					throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, "Broadcasts"));
				}
			}
			else
			{
				throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, nameof(Name)));
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteElementString(nameof(Name), Name ?? String.Empty);
			writer.WriteStartElement("Broadcasts");
			foreach (var item in _items)
			{
				writer.WriteStartElement(nameof(BroadcastBase));
				// Type is the runtime class name, and ReadXml recognizes only Broadcast,
				// Advertising and TimeSegment, so a new BroadcastBase subclass must also be added
				// to that dispatch and to CalculationResultItem.ReadXml to read back.
				writer.WriteAttributeString("Type", item.GetType().Name);
				item.WriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		#endregion IXmlSerializable

		/// <summary>
		/// Assigned once in the constructor; all list members delegate to it.
		/// </summary>
		private IList<BroadcastBase> _items;
	}

	#endregion BroadcastList

	#region BroadcastBase, TimeSegment, Broadcast, Advertising

	/// <summary>
	/// Base of the broadcast types: date, station, start and duration as whole seconds, and title,
	/// written in that fixed order. Subclasses append their own fields after Title by calling the
	/// base ReadXml and WriteXml first.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(TimeSegment))]
	[SoapInclude(typeof(TimeSegment))]
	[XmlInclude(typeof(Broadcast))]
	[SoapInclude(typeof(Broadcast))]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public abstract class BroadcastBase : IXmlSerializable
	{
		[DataMember(IsRequired = true)]
		public DateTime Date { get; set; }
		[DataMember(IsRequired = true)]
		public Station Station { get; set; }

		/// <summary>
		/// Shortcuts into the Station struct; as a value type it is never null, so these never
		/// throw, and StationName is null when Name was never set.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		public int StationId
		{
			get { return Station.Id; }
		}
		[XmlIgnore]
		[SoapIgnore]
		public string StationName
		{
			get { return Station.Name; }
		}

		/// <summary>
		/// Convert.ToInt32 rounds the total seconds to the nearest integer with halves going to the
		/// even neighbour, so 90.5 s stores 90 and 91.5 s stores 92; values beyond the int range
		/// throw OverflowException. Example: 1:30:00 stores 5400.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		public TimeSpan StartTime
		{
			get { return TimeSpan.FromSeconds(StartTimeSeconds); }
			set { StartTimeSeconds = Convert.ToInt32(value.TotalSeconds); }
		}
		/// <summary>
		/// Same rounding and range as StartTime, stored in DurationSeconds.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		public TimeSpan Duration
		{
			get { return TimeSpan.FromSeconds(DurationSeconds); }
			set { DurationSeconds = Convert.ToInt32(value.TotalSeconds); }
		}

		/// <summary>
		/// These second counts are what XML carries; the TimeSpan properties above are views over
		/// them.
		/// </summary>
		[DataMember(IsRequired = true)]
		public int StartTimeSeconds { get; set; }
		[DataMember(IsRequired = true)]
		public int DurationSeconds { get; set; }
		[DataMember(IsRequired = true)]
		public string Title { get; set; }

		public virtual XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Captures the element name before reading so it can tell whether the reader has come back
		/// to that element's end tag. Children must appear as Date, Station, StartTimeSeconds,
		/// DurationSeconds, Title.
		/// </summary>
		public virtual void ReadXml(XmlReader reader)
		{
			var rootName = reader.Name;
			if (reader.ReadToDescendant(nameof(Date)))
			{
				// RoundtripKind keeps the DateTimeKind: a value written with a Z suffix reads back
				// as Utc, one without an offset as Unspecified.
				Date = XmlConvert.ToDateTime(reader.ReadElementString(nameof(Date)), XmlDateTimeSerializationMode.RoundtripKind);
				// Station is a struct, so ReadXml runs on a local copy that is then assigned;
				// calling it through the property would mutate a temporary copy and lose the
				// values.
				var station = default(Station);
				station.ReadXml(reader);
				Station = station;
				StartTimeSeconds = XmlConvert.ToInt32(reader.ReadElementString(nameof(StartTimeSeconds)));
				DurationSeconds = XmlConvert.ToInt32(reader.ReadElementString(nameof(DurationSeconds)));
				Title = reader.ReadElementString(nameof(Title)) ?? String.Empty;
				// Closes the root only when no subclass fields follow Title, as for TimeSegment;
				// for Broadcast the next node is ProgramId, so the end tag is left for the
				// subclass.
				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == rootName)
				{
					reader.ReadEndElement();
				}
			}
			else
			{
				throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, nameof(Date)));
			}
		}

		/// <summary>
		/// Mirrors ReadXml's order; Station's fields go inside a Station element opened here.
		/// </summary>
		public virtual void WriteXml(XmlWriter writer)
		{
			writer.WriteElementString(nameof(Date), XmlConvert.ToString(Date, XmlDateTimeSerializationMode.RoundtripKind));
			writer.WriteStartElement(nameof(Station));
			Station.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteElementString(nameof(StartTimeSeconds), XmlConvert.ToString(StartTimeSeconds));
			writer.WriteElementString(nameof(DurationSeconds), XmlConvert.ToString(DurationSeconds));
			writer.WriteElementString(nameof(Title), Title ?? String.Empty);
		}
	}

	/// <summary>
	/// Adds no fields, so its XML is exactly the base layout and the base ReadXml closes its
	/// element.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class TimeSegment : BroadcastBase
	{
	}

	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public class Broadcast : BroadcastBase
	{
		[DataMember(IsRequired = true)]
		public int ProgramId { get; set; }

		#region IXmlSerializable

		public override void ReadXml(XmlReader reader)
		{
			var rootName = reader.Name;
			base.ReadXml(reader);
			// ProgramId must directly follow Title; the end element of the Broadcast root is then
			// consumed here rather than in the base class, unless a subclass's fields follow.
			ProgramId = XmlConvert.ToInt32(reader.ReadElementString(nameof(ProgramId)));
			// MoveToContent skips whitespace first, so the end tag is found even in indented XML.
			// For Advertising the next element is RateClass, so the end tag stays open.
			if (reader.MoveToContent() == XmlNodeType.EndElement && reader.Name == rootName)
			{
				reader.ReadEndElement();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElementString(nameof(ProgramId), XmlConvert.ToString(ProgramId));
		}

		#endregion IXmlSerializable
	}

	/// <summary>
	/// Adds four byte fields after ProgramId. Their setters are private and within this class only
	/// ReadXml assigns them, so a constructed instance keeps them at 0 until read from XML.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public class Advertising : Broadcast
	{
		#region Properties
		public byte RateClass { get; private set; }
		public byte PriceGroup { get; private set; }
		public byte AdvertisingHour { get; private set; }
		public byte BlockNumber { get; private set; }
		#endregion

		#region IXmlSerializable
		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			// XmlConvert.ToByte throws for text outside 0 to 255, and the four elements must
			// appear in this order.
			RateClass = XmlConvert.ToByte(reader.ReadElementString(nameof(RateClass)));
			PriceGroup = XmlConvert.ToByte(reader.ReadElementString(nameof(PriceGroup)));
			AdvertisingHour = XmlConvert.ToByte(reader.ReadElementString(nameof(AdvertisingHour)));
			BlockNumber = XmlConvert.ToByte(reader.ReadElementString(nameof(BlockNumber)));
			// Closes the root unconditionally, since nothing follows BlockNumber.
			reader.ReadEndElement();
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElementString(nameof(RateClass), XmlConvert.ToString(RateClass));
			writer.WriteElementString(nameof(PriceGroup), XmlConvert.ToString(PriceGroup));
			writer.WriteElementString(nameof(AdvertisingHour), XmlConvert.ToString(AdvertisingHour));
			writer.WriteElementString(nameof(BlockNumber), XmlConvert.ToString(BlockNumber));
		}
		#endregion
	}

	#endregion BroadcastBase, TimeSegment, Broadcast, Advertising

	#region Fact definitions & result values

	/// <summary>
	/// Only the four DataMember properties are part of the data contract; LongName and ShortName
	/// lack DataMember, so DataContractSerializer, as CalculationResult uses it, neither writes nor
	/// reads them.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://www.pelrinex-systems.de/DDC/VSC")]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public class FactDefinition
	{
		#region Properties

		[DataMember(IsRequired = true)]
		public int ID { get; set; }
		[DataMember(IsRequired = true)]
		public FactType FactType { get; set; }
		[DataMember(IsRequired = true)]
		public FactDimension Dimension { get; set; }
		[DataMember(IsRequired = true)]
		public FactReachRelation ReachRelation { get; set; }

		public string LongName { get; set; }
		public string ShortName { get; set; }

		#endregion
	}

	/// <summary>
	/// One result row: a broadcast, possibly null, and for each target group name a map from fact
	/// ID to a nullable value. The XML form is a BroadcastBase element with a Type attribute
	/// followed by a Values element, with nulls at each level marked by xsi:nil.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class CalculationResultItem : IXmlSerializable
	{
		[DataMember(IsRequired = true)]
		public BroadcastBase Broadcast { get; set; }
		[DataMember(IsRequired = true)]
		public IDictionary<string, IDictionary<int, double?>> ValuesFactDefinition { get; set; }

		#region Constructor & Destructor

		/// <summary>
		/// Defaults to an empty Broadcast and an empty map, so a new item writes a real
		/// BroadcastBase element rather than a nil one.
		/// </summary>
		public CalculationResultItem()
		{
			Broadcast = new Broadcast();
			ValuesFactDefinition = new Dictionary<string, IDictionary<int, double?>>();
		}

		#endregion

		#region IXmlSerializable interface members
		public XmlSchema GetSchema()
		{
			return null;
		}
		public void ReadXml(XmlReader reader)
		{
			var rootName = reader.Name;
			if (reader.ReadToDescendant(nameof(BroadcastBase)))
			{
				// A missing nil attribute defaults to false; a nil broadcast is skipped by jumping
				// straight to the Values sibling.
				if (XmlConvert.ToBoolean(reader.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") ?? XmlConvert.ToString(false)))
				{
					Broadcast = null;
					reader.ReadToNextSibling("Values");
				}
				else
				{
					var typename = reader.GetAttribute("Type");
					if (typename == nameof(Broadcast))
					{
						Broadcast = new Broadcast();
					}
					else if (typename == nameof(Advertising))
					{
						Broadcast = new Advertising();
					}
					else if (typename == nameof(TimeSegment))
					{
						Broadcast = new TimeSegment();
					}
					else
					{
						throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlUnknownType, typename ?? String.Empty));
					}

					// Consumes the whole BroadcastBase element, leaving the reader where the check
					// below expects the Values start tag.
					Broadcast.ReadXml(reader);
				}

				if (XmlConvert.ToBoolean(reader.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") ?? XmlConvert.ToString(false)))
				{
					ValuesFactDefinition = null;
					reader.ReadElementString();
				}
				else
				{
					ValuesFactDefinition = new Dictionary<string, IDictionary<int, double?>>();

					// Shape read here: Values, then TargetGroup with a Name attribute, then
					// FactDefinitionValues, then FactDefinitionValue with a FactID attribute; any
					// level may be empty or nil.
					if (reader.ReadToDescendant(nameof(TargetGroup)))
					{
						while (reader.IsStartElement(nameof(TargetGroup)))
						{
							// A missing Name becomes the empty string. Dictionary.Add throws
							// ArgumentException when two TargetGroup elements share a name, and
							// likewise for a repeated FactID below.
							var nameValue = reader.GetAttribute("Name") ?? String.Empty;
							Dictionary<int, double?> dictValues = null;

							if (reader.ReadToDescendant("FactDefinitionValues"))
							{
								if (XmlConvert.ToBoolean(reader.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") ?? XmlConvert.ToString(false)))
								{
									// A nil FactDefinitionValues is kept as a null map under its
									// name, which WriteXml writes back as nil.
									ValuesFactDefinition.Add(nameValue, dictValues);
									reader.ReadElementString();
								}
								else
								{
									dictValues = new Dictionary<int, double?>();
									ValuesFactDefinition.Add(nameValue, dictValues);

									if (reader.ReadToDescendant("FactDefinitionValue"))
									{
										while (reader.IsStartElement("FactDefinitionValue"))
										{
											// int.Parse throws ArgumentNullException when FactID
											// is missing and FormatException when it is not a
											// number. Example: FactID 3 with text 0.25 adds key 3
											// with 0.25; the same element marked nil adds key 3
											// with null.
											var id = int.Parse(reader.GetAttribute("FactID"));
											if (XmlConvert.ToBoolean(reader.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") ?? XmlConvert.ToString(false)))
											{
												dictValues.Add(id, null);
												reader.ReadElementString();
											}
											else
											{
												dictValues.Add(id, XmlConvert.ToDouble(reader.ReadElementString()));
											}
										}
										reader.ReadEndElement();
									}
									else
									{
										// FactDefinitionValues without children is consumed as an
										// empty element.
										reader.ReadElementString();
									}
								}
							}
							else
							{
								throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, "FactDefinitionValues"));
							}
							// Closes the TargetGroup element; the ReadEndElement after the loop
							// closes Values.
							reader.ReadEndElement();
						}
						reader.ReadEndElement();
					}
					else
					{
						reader.ReadElementString();
					}
				}

				// Closes the item's root only if the reader has landed on its end tag.
				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == rootName)
				{
					reader.ReadEndElement();
				}
			}
			else
			{
				throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, nameof(BroadcastBase)));
			}
		}
		/// <summary>
		/// Writes the layout ReadXml expects; the xsi prefix is bound to the XML Schema instance
		/// namespace, which is where ReadXml looks up the nil attributes.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(nameof(BroadcastBase));
			if (Broadcast == null)
			{
				writer.WriteAttributeString("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance", XmlConvert.ToString(true));
			}
			else
			{
				// nameof(Type) evaluates to "Type", matching the attribute name ReadXml looks up.
				writer.WriteAttributeString(nameof(Type), Broadcast.GetType().Name);
				Broadcast.WriteXml(writer);
			}
			writer.WriteEndElement();
			writer.WriteStartElement("Values");
			if (ValuesFactDefinition == null)
			{
				writer.WriteAttributeString("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance", XmlConvert.ToString(true));
			}
			else
			{
				foreach (var item in ValuesFactDefinition)
				{
					writer.WriteStartElement(nameof(TargetGroup));
					writer.WriteAttributeString("Name", item.Key);
					writer.WriteStartElement("FactDefinitionValues");
					if (item.Value == null)
					{
						writer.WriteAttributeString("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance", XmlConvert.ToString(true));
					}
					else
					{
						foreach (var pair in item.Value)
						{
							writer.WriteStartElement("FactDefinitionValue");
							writer.WriteAttributeString("FactID", pair.Key.ToString());
							if (!pair.Value.HasValue)
							{
								writer.WriteAttributeString("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance", XmlConvert.ToString(true));
							}
							else
							{
								writer.WriteString(XmlConvert.ToString(pair.Value.Value));
							}
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
		}

		#endregion
	}

	/// <summary>
	/// Same delegating wrapper as BroadcastList over CalculationResultItem, without a name; its XML
	/// is a CalculationResultItems element with one CalculationResultItem element per entry.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class CalculationResultList : IList<CalculationResultItem>, IXmlSerializable
	{
		#region Construction & Destruction

		public CalculationResultList()
			: this(0)
		{
		}

		public CalculationResultList(int capacity)
		{
			_items = new List<CalculationResultItem>(capacity);
		}

		#endregion

		#region Public members

		public int IndexOf(CalculationResultItem item)
		{
			return _items.IndexOf(item);
		}

		public void Insert(int index, CalculationResultItem item)
		{
			_items.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			_items.RemoveAt(index);
		}

		public CalculationResultItem this[int index]
		{
			get
			{
				return _items[index];
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(nameof(value));
				}
				_items[index] = value;
			}
		}

		public void Add(CalculationResultItem item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}
			_items.Add(item);
		}

		public void Clear()
		{
			_items.Clear();
		}

		public bool Contains(CalculationResultItem item)
		{
			return _items.Contains(item);
		}

		public void CopyTo(CalculationResultItem[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get
			{
				return _items.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return _items.IsReadOnly;
			}
		}

		public bool Remove(CalculationResultItem item)
		{
			return _items.Remove(item);
		}

		public IEnumerator<CalculationResultItem> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}
		#endregion

		#region IXmlSerializable

		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Expects the reader on the enclosing element, such as the Items element CalculationResult
		/// writes; existing items are cleared only after CalculationResultItems is found.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			var rootName = reader.Name;
			if (reader.ReadToDescendant("CalculationResultItems"))
			{
				Clear();

				if (reader.ReadToDescendant(nameof(CalculationResultItem)))
				{
					// Each item's ReadXml has to consume its whole element so the loop sees the
					// next CalculationResultItem or the closing tag.
					while (reader.IsStartElement(nameof(CalculationResultItem)))
					{
						var item = new CalculationResultItem();
						item.ReadXml(reader);
						Add(item);
					}
					reader.ReadEndElement();
				}
				else
				{
					reader.ReadElementString();
				}
				// Closes the enclosing element if the reader is on its end tag; in
				// CalculationResult this is the Items element.
				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == rootName)
				{
					reader.ReadEndElement();
				}
			}
			else
			{
				throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, "CalculationResultItems"));
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("CalculationResultItems");
			foreach (var item in _items)
			{
				writer.WriteStartElement(nameof(CalculationResultItem));
				item.WriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		#endregion IXmlSerializable

		private IList<CalculationResultItem> _items;
	}

	/// <summary>
	/// Top-level result: analysis type, three text fields, the universe and target groups, the fact
	/// definitions and the result items. Scalar fields use hand-written elements, groups and facts
	/// go through DataContractSerializer, and the items reuse CalculationResultList.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class CalculationResult : IXmlSerializable
	{
		#region Properties

		[DataMember(IsRequired = true)]
		public AnalysisType AnalysisType { get; set; }
		[DataMember(IsRequired = true)]
		public TargetGroup Universe { get; set; }
		[DataMember(IsRequired = true)]
		public IList<TargetGroup> TargetGroups { get; set; }
		[DataMember(IsRequired = true)]
		public IList<FactDefinition> Facts { get; set; }
		[DataMember(IsRequired = true)]
		public CalculationResultList Items { get; set; }

		[DataMember(IsRequired = true)]
		public string Reference { get; set; }
		[DataMember(IsRequired = true)]
		public string Definition { get; set; }
		[DataMember(IsRequired = true)]
		public string Protocol { get; set; }


		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// Starts every collection non-null; TargetGroups and Facts are zero-length arrays, which
		/// are fixed-size, so Add on them throws NotSupportedException and callers must assign a
		/// new list instead.
		/// </summary>
		public CalculationResult()
		{
			Universe = new TargetGroup();
			TargetGroups = new TargetGroup[0];
			Facts = new FactDefinition[0];
			Items = new CalculationResultList();
		}

		#endregion

		#region IXmlSerializable interface members
		public XmlSchema GetSchema()
		{
			return null;
		}
		public void ReadXml(XmlReader reader)
		{
			if (reader.ReadToDescendant(nameof(AnalysisType)))
			{
				// Enum.Parse is case-sensitive here and throws ArgumentException for a name
				// AnalysisType does not define; numeric text is also accepted.
				AnalysisType = (AnalysisType)Enum.Parse(typeof(AnalysisType), reader.ReadElementString());
				// Reference, Definition and Protocol must follow in this order. ReadElementString
				// never returns null, so the null fallbacks have no effect here.
				Reference = reader.ReadElementString(nameof(Reference)) ?? String.Empty;
				Definition = reader.ReadElementString(nameof(Definition)) ?? String.Empty;
				Protocol = reader.ReadElementString(nameof(Protocol)) ?? String.Empty;

				// Each ReadObject consumes one whole element, so the three calls must run in the
				// order WriteXml used: universe, target groups, facts.
				var universeReader = new DataContractSerializer(typeof(TargetGroup));
				Universe = (TargetGroup)universeReader.ReadObject(reader);

				var targetGroupListReader = new DataContractSerializer(typeof(IList<TargetGroup>));
				TargetGroups = (IList<TargetGroup>)targetGroupListReader.ReadObject(reader);

				var factDefinitionListReader = new DataContractSerializer(typeof(IList<FactDefinition>));
				Facts = (IList<FactDefinition>)factDefinitionListReader.ReadObject(reader);

				// Items.ReadXml starts on the Items wrapper and closes it; the final
				// ReadEndElement then closes this result's own root.
				Items = new CalculationResultList();

				Items.ReadXml(reader);

				reader.ReadEndElement();
			}
			else
			{
				throw new XmlException(String.Format(CultureInfo.InvariantCulture, LocalizedResources.XmlExpectedElementNotFound, nameof(AnalysisType)));
			}
		}
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteElementString(nameof(AnalysisType), AnalysisType.ToString());
			writer.WriteElementString(nameof(Reference), Reference ?? string.Empty);
			writer.WriteElementString(nameof(Definition), Definition ?? string.Empty);
			writer.WriteElementString(nameof(Protocol), Protocol ?? string.Empty);

			// Null members are written as empty values, so after a round trip a null Universe,
			// TargetGroups, Facts or Items comes back empty, and null strings come back as empty
			// strings.
			var universe = Universe ?? new TargetGroup();
			var universeWriter = new DataContractSerializer(typeof(TargetGroup));
			universeWriter.WriteObject(writer, universe);

			TargetGroup[] targetGroups;
			if (TargetGroups != null)
			{
				targetGroups = TargetGroups.ToArray();
			}
			else
			{
				targetGroups = new TargetGroup[0];
			}
			// The array is written through a serializer declared for IList<TargetGroup>, the same
			// type ReadXml deserializes with, so the root element names match on both sides.
			var targetGroupWriter = new DataContractSerializer(typeof(IList<TargetGroup>));
			targetGroupWriter.WriteObject(writer, targetGroups);

			FactDefinition[] factDefinitions;
			if (Facts != null)
			{
				factDefinitions = Facts.ToArray();
			}
			else
			{
				factDefinitions = new FactDefinition[0];
			}
			var factDefinitionWriter = new DataContractSerializer(typeof(IList<FactDefinition>));
			factDefinitionWriter.WriteObject(writer, factDefinitions);

			// Opens the Items wrapper that CalculationResultList.ReadXml closes on the reading
			// side.
			writer.WriteStartElement(nameof(Items));
			var items = Items;
			if (items == null)
			{
				items = new CalculationResultList();
			}
			items.WriteXml(writer);
			writer.WriteEndElement();
		}
		#endregion
	}

	#endregion
}
