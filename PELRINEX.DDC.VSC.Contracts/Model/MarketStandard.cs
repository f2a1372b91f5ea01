/*
 * Market standard that ISessionOptions sets as active; Unknown is zero and so the default.
 */
using System;
using PELRINEX.DDC.VSC.Contracts.Properties;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	[Serializable]
	public enum MarketStandard
	{
		Unknown,

		TotalVideo,

		TV,
	}
}
