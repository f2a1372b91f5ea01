using System;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	public enum SearchCriterionKind
	{
		Unknown,
		/// <summary>Date criterion - value is <see cref="AbsoluteDateCriterion"/>.</summary>
		Date,
		/// <summary>Station criterion - value is <see cref="Station"/>.</summary>
		Station,
		/// <summary>Time segment criterion - value is <see cref="TimeSegmentCriterion"/>.</summary>
		TimeSegment,
		/// <summary>Title criterion - value is <see cref="TitleCriterion"/> (a <see cref="String"/>).</summary>
		Title,
		/// <summary>Time criterion - value is <see cref="TimeCriterion"/>.</summary>
		Time,
		/// <summary>Duration criterion - value is <see cref="DurationCriterion"/>.</summary>
		Duration,
		/// <summary>Dynamic text criterion - value is <see cref="DynamicTextCriterion"/> (a <see cref="String"/>), 
		/// dynamic numeric criterion - value is <see cref="DynamicNumericCriterion"/>, 
		/// dynamic date criterion - value is <see cref="DynamicDateCriterion"/>, 
		/// or dynamic value range criterion - value is <see cref="ValueRangeCriterion"/>.</summary>
		Dynamic,
		/// <summary>Block encoding criterion.</summary>
		BlockEncoding
	}
}
