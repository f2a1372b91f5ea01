/*
 * Settings a session carries: weighting base, an optional effective day, the active panel and the
 * active market standard, all settable.
 */
using System;
using System.ServiceModel;

using PELRINEX.DDC.VSC.Contracts.Model;

namespace PELRINEX.DDC.VSC.Contracts.Interfaces
{
	public interface ISessionOptions
	{
		WeightingBase WeightingBase { get; set; }
		
		DateTime? EffectiveDay { get; set; }
		
		Panel ActivePanel { get; set; }
		
		MarketStandard ActiveMarketstandard { get; set; }
	}
}
