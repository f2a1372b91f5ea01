/*
 * Search criterion for a time segment from Start to End with an optional interval. All three
 * values are stored and serialized as whole seconds behind TimeSpan views. Negation is refused,
 * and the interval must stay within one day. ToString adds the interval in brackets only when it
 * is non-zero.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PELRINEX.DDC.VSC.Contracts.Properties;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	[DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class TimeSegmentCriterion : BaseCriterion
	{
		/// <summary>
		/// Backing field for IntervalSeconds. The data member is the property, so deserialization
		/// also passes through the range check.
		/// </summary>
		int _intervalSeconds;
		
		public override SearchCriterionKind Kind
		{
			get { return SearchCriterionKind.TimeSegment; }
		}
		
		[XmlIgnore, SoapIgnore]
		public TimeSpan Start
		{ 
			get { return TimeSpan.FromSeconds(StartSeconds); }
			set	{ StartSeconds = Convert.ToInt32(value.TotalSeconds); }
		}
		
		[XmlIgnore, SoapIgnore]
		public TimeSpan End
		{
			get { return TimeSpan.FromSeconds(EndSeconds); }
			set	{ EndSeconds = Convert.ToInt32(value.TotalSeconds); }
		}
		
		[DataMember(IsRequired = true)]
		public int StartSeconds { get; set; }
		
		[DataMember(IsRequired = true)]
		public int EndSeconds { get; set; }

		[DataMember(IsRequired = true)]
		public override bool Negated
		{
			get { return base.Negated; }
			set	{
				// Only false is accepted, and true throws NotSupportedException. Because this is a
				// serialized member, a message with Negated set to true fails to deserialize.
				if (value)
					throw new NotSupportedException();
				base.Negated = value;
			}
		}

		[XmlIgnore, SoapIgnore]
		public TimeSpan Interval
		{
			get { return TimeSpan.FromSeconds(IntervalSeconds); }
			set { IntervalSeconds = Convert.ToInt32(value.TotalSeconds); }
		}

		[DataMember(IsRequired = true)]
		public int IntervalSeconds
		{
			get { return _intervalSeconds; }
			set {
				// The allowed range is 0 to 86399 seconds, one day minus a second. A value of
				// 86400 or a negative value throws ArgumentOutOfRangeException, and so does
				// setting Interval to a full day.
				if (value < 0 || value > 24*60*60-1)
				{
					throw new ArgumentOutOfRangeException("value", LocalizedResources.SearchIntervalOutOfRange);
				}
				_intervalSeconds = value;
			}
		}
		
		public override string  ToString()
		{
			if (IntervalSeconds == 0)
				return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} - {1}", Start.ToString(), End.ToString());
			
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} - {1} [{2}]", Start.ToString(), End.ToString(), Interval.ToString());
		}
	}
}
