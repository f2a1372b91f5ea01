/*
 * Chooses a start-and-end date range or a start date alone; FromDateCriterion reports From.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	public enum DateCriterionKind
	{
		Absolute,
		
		From
	}
}
