/*
 * Date criterion that holds only a start date and reports DateCriterionKind.From.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using PELRINEX.DDC.VSC.Contracts.Properties;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    [Serializable]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class FromDateCriterion : DateCriterion
    {
        [DataMember(IsRequired = true)]
        public DateTime Start { get; set; }

		public override DateCriterionKind DateKind
		{
			get	{ return DateCriterionKind.From; }
		}
		
		public override string ToString()
		{
			// Start.Date drops the time of day. ToShortDateString formats the date in the current
			// thread culture, and the localized FromDateCriterionString template places it into
			// the text.
			return String.Format(CultureInfo.InvariantCulture, LocalizedResources.FromDateCriterionString, Start.Date.ToShortDateString());
		}
    }
}
