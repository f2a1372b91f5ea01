/*
 * Dynamic criterion that selects one characteristic value.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	[DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class ValueRangeCriterion : DynamicCriterion
	{				
		[DataMember(IsRequired = true)]
		public CharacteristicValue Value { get; set; }
		
		public override string ToString()
		{
			// A value of 3 with the label "News" gives "3 - News". A null label prints as empty,
			// but a null Value throws NullReferenceException.
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} - {1}", Value.Value, (Value.Label ?? String.Empty));
		}
	}
}
