/*
 * Dynamic criterion for a text mask. The mask is kept in an inner TitleCriterion, whose Mask and
 * ToString this class forwards to, and only Mask is serialized.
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
	public sealed class DynamicTextCriterion : DynamicCriterion
	{
		private TitleCriterion _innerCriterion = new TitleCriterion();

		// The data contract is read without running the initializer above.
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			_innerCriterion = new TitleCriterion();
		}
				
		[DataMember(IsRequired = true)]
		public string Mask
		{
			get { return _innerCriterion.Mask; }
			// Assigning null stores an empty string, because TitleCriterion.Mask replaces null
			// with String.Empty.
			set	{ _innerCriterion.Mask = value;	}
		}
		
		public override string ToString()
		{
			return  _innerCriterion.ToString();
		}
	}
}
