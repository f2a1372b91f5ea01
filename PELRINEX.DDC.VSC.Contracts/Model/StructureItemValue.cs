using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
    /// <summary>
    /// Gets the structure item value information.
    /// </summary>
    /// <seealso cref="StructureItem"/>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Serializable struct")]
    public struct StructureItemValue
    {
        /// <summary>
        /// Gets or sets the key of a <see cref="StructureItemValue" />.
        /// </summary>
        /// <value>The key.</value>
        [DataMember(IsRequired = true)]
        public int Key { get; set; }

        /// <summary>
        /// Gets or sets the values of a <see cref="StructureItemValue" />.
        /// </summary>
        /// <value>The value.</value>
        [DataMember(IsRequired = true)]
        public int[] Value { get; set; }
    }
}
