using System;
using System.Reflection;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	/// <summary>
	/// Search parameter object for broadcast searches.
	/// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class BroadcastSearch : SearchBase
	{
        /// <summary>
        /// Gets the <see cref="SearchKind"/> value of the search object.
        /// </summary>
        public override SearchKind Kind
        {
            // Constant; the XML form of the search carries only criteria.
            get { return SearchKind.Broadcast; }
        }
	}
}
