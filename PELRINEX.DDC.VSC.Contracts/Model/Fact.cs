/*
 * Measured facts, with Unknown first so the enum's default value is Unknown.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	[Serializable]
	public enum Fact
	{
		Unknown,
		
		AudienceShare,
		
		AudienceSharePercent,
		
		MarketSharePercent,
		
		NetCumulation,

		NetCumulationPercent,
		
		TimeSpentViewingSeconds
    }
}
