using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    #region Sendungsdatum

    /// <summary>
    /// Datumsangabe als Kriterium.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public sealed class AbsoluteDateCriterion : DateCriterion
    {
        /// <summary>
        /// Gets or sets beginning date.
        /// </summary>
        /// <value>The Start date.</value>
        [DataMember(IsRequired = true)]
        public DateTime Start { get; set; }

        /// <summary>
        /// Gets or sets ending date.
        /// </summary>
        /// <value>The End date.</value>
        [DataMember(IsRequired = true)]
        public DateTime End { get; set; }

        /// <summary>
        /// Gets the Datumsart des Suchkriteriums.
        /// </summary>
        /// <value>Die Datumsart.</value>
        public override DateCriterionKind DateKind
        {
            // Fixed for this subclass; it is not serialised.
            get { return DateCriterionKind.Absolute; }
        }

        /// <summary>
        /// Liefert eine kurze Beschreibung des Kriteriums.
        /// </summary>
        /// <returns>Die Beschreibung.</returns>
        public override string ToString()
        {
            // Time of day is dropped, and ToShortDateString uses the current culture despite the
            // invariant format provider.
            return string.Format(CultureInfo.InvariantCulture, "{0} - {1}", Start.Date.ToShortDateString(), End.Date.ToShortDateString());
        }
    }

    #endregion
}
