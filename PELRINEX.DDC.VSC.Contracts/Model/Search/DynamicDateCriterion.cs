using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	/// <summary>
	/// Dynamic date range criterion that delegates storage and text to an inner
	/// AbsoluteDateCriterion.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class DynamicDateCriterion : DynamicCriterion
	{
		/// <summary>
		/// The inner criterion is created at construction, and again before the data contract is
		/// read, so Start and End never hit a null holder.
		/// </summary>
		private AbsoluteDateCriterion _innerCriterion = new AbsoluteDateCriterion();

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			_innerCriterion = new AbsoluteDateCriterion();
		}
				
		[DataMember(IsRequired = true)]
		public DateTime Start
		{
			get { return _innerCriterion.Start; }
			set	{ _innerCriterion.Start = value; }
		}
		
		[DataMember(IsRequired = true)]
		public DateTime End
		{
			get { return _innerCriterion.End; }
			set { _innerCriterion.End = value; }
		}
		
		public override string ToString()
		{
			return _innerCriterion.ToString();
		}
	}
}
