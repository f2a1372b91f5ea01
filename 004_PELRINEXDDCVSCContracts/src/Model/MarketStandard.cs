using System;
using PELRINEX.DDC.VSC.Contracts.Properties;
using PELRINEX.DDC.VSC.Contracts.Helpers;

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
