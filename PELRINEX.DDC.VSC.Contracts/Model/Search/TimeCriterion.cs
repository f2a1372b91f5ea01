/*
 * Search criterion for a time range from Start to End. The TimeSpan properties convert to and from
 * the whole-second fields, and only those fields are serialized, as required data members.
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
	public sealed class TimeCriterion : BaseCriterion
	{
		public override SearchCriterionKind Kind
		{
			get	{ return SearchCriterionKind.Time; }
		}
		
		[XmlIgnore, SoapIgnore]
		public TimeSpan Start
		{ 
			get { return TimeSpan.FromSeconds(StartSeconds); }
			// Seconds are rounded half to even by Convert.ToInt32; for example, 09:00:00.4 is
			// stored as 32400 seconds.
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
		
		public override string ToString()
		{
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} - {1}", Start.ToString(), End.ToString());
		}
	}
}
