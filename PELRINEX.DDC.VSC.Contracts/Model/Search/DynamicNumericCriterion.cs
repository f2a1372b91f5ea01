/*
 * Dynamic criterion that holds an integer range with both bounds as required data members.
 * ToString renders the range as "Minimum - Maximum" in invariant culture, e.g. "5 - 10".
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	[DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class DynamicNumericCriterion : DynamicCriterion
	{				
		[DataMember(IsRequired = true)]
		public int Minimum { get; set; }
		
		[DataMember(IsRequired = true)]
		public int Maximum { get; set; }
		
		public override string ToString()
		{
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} - {1}", Minimum, Maximum);
		}
	}
}
