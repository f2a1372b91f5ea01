/*
 * Fact types without the percent variants that Fact lists; Unknown is zero and so the default.
 */
using System;
using System.Runtime.CompilerServices;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	[Serializable]
	public enum FactType
	{
		Unknown,
		
		AudienceShare,

		MarketShare,

		NetCumulation,
		
		TimeSpentViewingSeconds
	}
}
