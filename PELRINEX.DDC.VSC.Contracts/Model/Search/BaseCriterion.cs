using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    #region Criteria

    /// <summary>
    /// Abstract base class for search criteria.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [XmlInclude(typeof(TimeSegmentCriterion))]
    [XmlInclude(typeof(DurationCriterion))]
    [XmlInclude(typeof(TitleCriterion))]
    [XmlInclude(typeof(StationCriterion))]
    [XmlInclude(typeof(TimeCriterion))]
    [XmlInclude(typeof(DateCriterion))]
    [XmlInclude(typeof(AbsoluteDateCriterion))]
    [XmlInclude(typeof(FromDateCriterion))]
    [XmlInclude(typeof(DynamicCriterion))]
    [XmlInclude(typeof(DynamicDateCriterion))]
    [XmlInclude(typeof(ValueRangeCriterion))]
    [XmlInclude(typeof(DynamicNumericCriterion))]
    [XmlInclude(typeof(DynamicTextCriterion))]
    [XmlInclude(typeof(EncodingCriterion))]
    [SoapInclude(typeof(TimeSegmentCriterion))]
    [SoapInclude(typeof(DurationCriterion))]
    [SoapInclude(typeof(TitleCriterion))]
    [SoapInclude(typeof(StationCriterion))]
    [SoapInclude(typeof(TimeCriterion))]
    [SoapInclude(typeof(DateCriterion))]
    [SoapInclude(typeof(AbsoluteDateCriterion))]
    [SoapInclude(typeof(FromDateCriterion))]
    [SoapInclude(typeof(DynamicCriterion))]
    [SoapInclude(typeof(DynamicDateCriterion))]
    [SoapInclude(typeof(ValueRangeCriterion))]
    [SoapInclude(typeof(DynamicNumericCriterion))]
    [SoapInclude(typeof(DynamicTextCriterion))]
    [SoapInclude(typeof(EncodingCriterion))]
    public abstract class BaseCriterion
    {
        /// <summary>
        /// Gets the type of the search criterion.
        /// </summary>
        /// <value>The kind.</value>
        public abstract SearchCriterionKind Kind { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the criterion shall be negated.
        /// </summary>
        /// <value><c>true</c> if negated; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = true)]
        public virtual bool Negated { get; set; }

        /// <summary>
        /// Gets the search kind key of the search criterion.
        /// </summary>
        internal virtual string Key
        {
            // The default key is the Kind name, which groups criteria in SearchBase; every
            // criterion of one kind shares a list unless a subclass overrides this.
            get { return Kind.ToString(); }
        }
    }

    #endregion
}
