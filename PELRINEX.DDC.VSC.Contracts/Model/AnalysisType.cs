/*
 * Selects between the default analysis and cumulation; every Calculate overload takes it first.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	[Serializable]
	public enum AnalysisType
	{
		Default,
		
		Cumulation
	}
}
