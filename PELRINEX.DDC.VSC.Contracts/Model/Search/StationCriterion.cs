/*
 * Search criterion that selects one station, carried as a required data member.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    [Serializable]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class StationCriterion : BaseCriterion
    {
		public override SearchCriterionKind Kind
		{
			get { return SearchCriterionKind.Station; }
		}
		
        [DataMember(IsRequired = true)]
        public Station Station { get; set; }
		
		public override string  ToString()
		{
			// Defers to the station's own ToString, so it throws NullReferenceException while
			// Station is unset.
			return Station.ToString();
		}
    }
}
