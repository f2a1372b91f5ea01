using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    /// <summary>
    /// Dynamische Kriterien.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public abstract class DynamicCriterion : BaseCriterion
    {
        /// <summary>
        /// Gets the type of the search criterion.
        /// </summary>
        /// <value>The kind.</value>
        public override SearchCriterionKind Kind
        {
            // Base kind; the key is refined per characteristic below.
            get { return SearchCriterionKind.Dynamic; }
        }

        /// <summary>
        /// Gets or sets the broadcast characteristic.
        /// </summary>
        /// <value>The characteristic.</value>
        [DataMember(IsRequired = true)]
        public BroadcastCharacteristic ICharacteristic { get; set; }

        /// <summary>
        /// Gets the search kind key of the search criterion.
        /// </summary>
        internal override string Key
        {
            get
            {
                string key = base.Key;
                // Appending the tag separates criteria by characteristic, e.g. tag "X1" gives key
                // "Dynamic X1"; an empty tag falls back to "Dynamic".
                if (!string.IsNullOrEmpty(ICharacteristic.UniqueTag))
                {
                    return key + " " + ICharacteristic.UniqueTag;
                }

                return key;
            }
        }
    }
}
