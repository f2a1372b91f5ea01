using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    /// <summary>
    /// Container class for XML serialization of base criteria lists.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "XmlSerialization")]
    public sealed class CriteriaList
    {
        /// <summary>
        /// Gets or sets the key of the criteria list.
        /// </summary>
        /// <value>The key.</value>
        [DataMember(IsRequired = true)]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the child criteria.
        /// </summary>
        /// <value>The criteria list.</value>
        [DataMember(IsRequired = true)]
        public BaseCriterion[] Criteria { get; set; }
    }
}
