/*
 * Search criterion that bounds a duration between a minimum and a maximum. The bounds are stored
 * and serialized as whole seconds. The TimeSpan properties convert on each read and write and are
 * excluded from XML and SOAP serialization.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	[DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class DurationCriterion : BaseCriterion
	{
		public override SearchCriterionKind Kind
		{
			get	{ return SearchCriterionKind.Duration; }
		}
		
		[XmlIgnore, SoapIgnore]
		public TimeSpan Minimum
		{ 
			get { return TimeSpan.FromSeconds(MinimumSeconds); }
			// Convert.ToInt32 rounds to the nearest second with halves going to even, so 90.5 s is
			// stored as 90 and 91.5 s as 92. A span beyond int.MaxValue seconds throws
			// OverflowException.
			set	{ MinimumSeconds = Convert.ToInt32(value.TotalSeconds); }
		}
		
		[XmlIgnore, SoapIgnore]
		public TimeSpan Maximum
		{
			get { return TimeSpan.FromSeconds(MaximumSeconds); }
			set	{ MaximumSeconds = Convert.ToInt32(value.TotalSeconds); }
		}
		
		[DataMember(IsRequired = true)]
		public int MinimumSeconds { get; set; }
		
		[DataMember(IsRequired = true)]
		public int MaximumSeconds { get; set; }
		
		public override string ToString()
		{
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} - {1}", Minimum.ToString(), Maximum.ToString());
		}
	}
}
