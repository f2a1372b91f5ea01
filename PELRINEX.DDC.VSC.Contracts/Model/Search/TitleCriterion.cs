/*
 * Title search criterion that holds a text mask. The field starts empty, the setter maps null to
 * String.Empty, and ToString falls back to an empty string as well.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	[DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class TitleCriterion : BaseCriterion
	{
		public override SearchCriterionKind Kind
		{
			get	{ return SearchCriterionKind.Title;	}
		}

        string _mask = String.Empty;
        
        [DataMember(IsRequired = true)]
        public string Mask
		{
            get { return _mask; }
            set { _mask = value ?? String.Empty; }
		}
		
		public override string  ToString()
		{
            return _mask ?? String.Empty;
		}
	}
}
