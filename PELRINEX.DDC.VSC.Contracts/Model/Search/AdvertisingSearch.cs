using System;
using System.Reflection;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    /// <summary>
    /// Represents the search object for advertising searches.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class AdvertisingSearch : SearchBase
    {
        /// <summary>
        /// Gets the type of the search.
        /// </summary>
        /// <value>The kind.</value>
        public override SearchKind Kind
        {
            get
            {
                // Fixed per subclass, so the kind needs no serialisation.
                return SearchKind.Advertising;
            }
        }
    }
}
