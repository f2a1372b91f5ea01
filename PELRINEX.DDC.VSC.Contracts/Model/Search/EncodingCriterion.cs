using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    /// <summary>
    /// Sendungscodierung als Kriterium.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public sealed class EncodingCriterion : BaseCriterion
    {
        /// <summary>
        /// Gets or sets TA-Wert von.
        /// </summary>
        /// <value>TA-Wert beginnend.</value>
        [DataMember(IsRequired = true)]
        public int TAVon { get; set; }

        /// <summary>
        /// Gets or sets TA-Wert bis.
        /// </summary>
        /// <value>TA-Wert endend.</value>
        [DataMember(IsRequired = true)]
        public int TABis { get; set; }

        /// <summary>
        /// Gets or sets PG-Wert von.
        /// </summary>
        /// <value>PG-Wert beginnend.</value>
        [DataMember(IsRequired = true)]
        public int PGVon { get; set; }

        /// <summary>
        /// Gets or sets PG-Wert bis.
        /// </summary>
        /// <value>PG-Wert endend.</value>
        [DataMember(IsRequired = true)]
        public int PGBis { get; set; }

        /// <summary>
        /// Gets or sets SS-Wert von.
        /// </summary>
        /// <value>SS-Wert beginnend.</value>
        [DataMember(IsRequired = true)]
        public int SSVon { get; set; }

        /// <summary>
        /// Gets or sets SS-Wert bis.
        /// </summary>
        /// <value>SS-Wert endend.</value>
        [DataMember(IsRequired = true)]
        public int SSBis { get; set; }

        /// <summary>
        /// Gets or sets BN-Wert von.
        /// </summary>
        /// <value>BN-Wert beginnend.</value>
        [DataMember(IsRequired = true)]
        public int BNVon { get; set; }

        /// <summary>
        /// Gets or sets BN-Wert bis.
        /// </summary>
        /// <value>BN-Wert endend.</value>
        [DataMember(IsRequired = true)]
        public int BNBis { get; set; }

        /// <summary>
        /// Gets the type of the search criterion.
        /// </summary>
        /// <value>The kind.</value>
        public override SearchCriterionKind Kind
        {
            // All encoding criteria share one key, so they land in the same list.
            get { return SearchCriterionKind.BlockEncoding; }
        }

        /// <summary>
        /// Liefert eine kurze Beschreibung des Kriteriums.
        /// </summary>
        /// <returns>Die Beschreibung.</returns>
        public override string ToString()
        {
            // "00" pads to two digits, e.g. 5,12,0,3 gives "05 12 00 03"; the current culture is
            // used.
            string from = string.Format("{0:00} {1:00} {2:00} {3:00}", TAVon, PGVon, SSVon, BNVon);
            string to = string.Format("{0:00} {1:00} {2:00} {3:00}", TABis, PGBis, SSBis, BNBis);

            if (!Negated)
            {
                // Gives "from - to", e.g. "05 12 00 03 - 09 12 00 07".
                return from + " - " + to;
            }

            // A negated criterion puts "Not" before the ranges.
            return "Not " + from + " - " + to;
        }
    }
}
