/*
 * Unit a value is expressed in: none, plain number, percent or time.
 */
using System;
using System.Runtime.CompilerServices;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	[Serializable]
	public enum FactDimension
	{
		None,
		
		Numeral,

		Percent,

		Time	
	}
}
