/*
 * Relates a fact to TV, streaming or both, using the values 0, 1, 2 and 4.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	[Serializable]
	public enum FactReachRelation
	{
		None = 0,

        TV = 1,

        Streaming = 2,

        TVAndStreaming = 4
	}
}
