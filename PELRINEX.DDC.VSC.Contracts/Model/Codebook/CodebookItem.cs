using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Codebook
{
    /// <summary>
    /// Represents an item of the codebook data.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [XmlInclude(typeof(CodebookHierarchy))]
    [XmlInclude(typeof(CodebookCharacteristic))]
    [SoapInclude(typeof(CodebookHierarchy))]
    [SoapInclude(typeof(CodebookCharacteristic))]
    public abstract class CodebookItem
    {
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The characteristic label.</value>
        [DataMember(IsRequired = true)]
        public string Label { get; set; }

        /// <summary>
        /// Returns the characteristic label.
        /// </summary>
        /// <returns>The characteristic label.</returns>
        public override string ToString()
        {
            // Never returns null, even when Label is unset.
            return Label ?? string.Empty;
        }
    }
}
