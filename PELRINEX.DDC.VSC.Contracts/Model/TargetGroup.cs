using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
    /// <summary>
    /// Repräsentiert eine Zielgruppe.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public sealed class TargetGroup : Parameter
    {
        /// <summary>
        /// Gibt die Filter-Zeichenfolge für die Zielgruppe zurück oder legt diese fest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Filter { get; set; }

        /// <summary>
        /// Creates and initializes a new instance of <see cref="TargetGroup"/>.
        /// </summary>
        public TargetGroup()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Creates and initializes a new instance of <see cref="TargetGroup"/> with an initial filter value.
        /// </summary>
        /// <param name="filter">The filter value.</param>
        public TargetGroup(string filter)
            : this(filter, null)
        {
        }

        /// <summary>
        /// Creates and initializes a new instance of <see cref="TargetGroup"/> with an initial filter value
        /// and an optional name.
        /// </summary>
        /// <param name="filter">The filter value.</param>
        /// <param name="name">The optional name.</param>
        public TargetGroup(string filter, string name)
        {
            // Filter is never null after construction; Name may stay null, and Parameter.ToString
            // then falls back to the type name.
            Filter = filter ?? string.Empty;
            // Assigned only after Filter, so the constructor fixes both fields without a null
            // check on Name.
            Name = name;
        }

        /// <summary>
        /// Liefert eine Kopie der Zielgruppe.
        /// </summary>
        /// <returns>Die Kopie.</returns>
        public override object Clone()
        {
            // Shallow copy through MemberwiseClone; the only fields are strings, so the copy is
            // independent for practical use.
            return base.Clone();
        }
    }
}
