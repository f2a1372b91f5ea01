using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
    /// <summary>
    /// Gets the target group calculation result.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public sealed class TargetGroupCalculationResult
    {
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name.</value>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the potential.
        /// </summary>
        /// <value>The Potential.</value>
        [DataMember(IsRequired = true)]
        public double Potential { get; set; }

        /// <summary>
        /// Gets or sets the number of cases.
        /// </summary>
        /// <value>The number of cases.</value>
        [DataMember(IsRequired = true)]
        public int Cases { get; set; }

        /// <summary>
        /// Gets or sets the Protocol.
        /// </summary>
        /// <value>The Protocol.</value>
        [DataMember(IsRequired = true)]
        public string Protocol { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is boosted].
        /// </summary>
        /// <value><c>true</c> if [is boosted]; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = true)]
        public bool IsBoosted { get; set; }
    }
}
