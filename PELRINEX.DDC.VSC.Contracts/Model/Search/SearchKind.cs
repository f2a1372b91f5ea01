/*
 * Kind of search, taken by the search factories and validity queries; TimeSegmentSearch reports
 * TimeSegment.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	public enum SearchKind
	{
		Broadcast,
		
		TimeSegment,

		Advertising,
	}
}
