/*
 * Kinds of characteristic values, from dates and text to value ranges and numeric widths.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	public enum CharacteristicKind
	{
		Unknown,
		
		Date,
		
		Text,
		
		ValueRange,
		
		NumericByte,
		
		NumericShort,
		
		NumericInteger
	}
}
