/*
 * Search that reports SearchKind.TimeSegment; it is listed as a WCF known type so it can travel
 * where SearchBase is declared.
 */
using System;
using System.Reflection;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class TimeSegmentSearch : SearchBase
	{
		public override SearchKind Kind
		{
			get { return SearchKind.TimeSegment; }
		}
	}
}
