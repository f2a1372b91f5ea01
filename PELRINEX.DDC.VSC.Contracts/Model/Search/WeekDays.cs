/*
 * Flags enum with one bit per weekday starting at Monday; None is zero, and AllDays combines all
 * seven bits into 127.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable, Flags()]
	public enum WeekDays
	{
		None		= 0,
		
		Monday		= 1 << 0,
		Tuesday		= 1 << 1,
		Wednesday	= 1 << 2,
		Thursday	= 1 << 3,
		Friday		= 1 << 4,
		Saturday	= 1 << 5,
		Sunday		= 1 << 6,
		
		AllDays		= Monday | Tuesday | Wednesday | Thursday | Friday | Saturday | Sunday
	}
}
