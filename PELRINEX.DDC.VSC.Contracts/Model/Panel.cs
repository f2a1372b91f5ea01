using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
    /// <summary>
    /// Represents a result panel.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Overriding equals operation.")]
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public sealed class Panel
    {
        /// <summary>
        /// The backing value for property <see cref="Label"/>.
        /// </summary>
        private string _label = string.Empty;

        /// <summary>
        /// Gets or sets the panel id.
        /// </summary>
        /// <value>The panel id.</value>
        [DataMember(IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The panel label.</value>
        [DataMember(IsRequired = true)]
        public string Label
        {
            get
            {
                // Never returns null, because the setter replaces null with an empty string.
                return _label;
            }

            set
            {
                // Null is stored as empty, so Equals and ToString can call members on Label
                // without a null check.
                _label = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Determines whether two <see cref="Panel">Panels</see> contain the same information.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        /// <returns><see langword="true"/> if the objects contain the same information; otherwise <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            // The exact type is compared, so a null or any other type is never equal.
            if (null == obj || obj.GetType() != typeof(Panel))
            {
                return false;
            }

            // Equality uses only Label and is case- and culture-sensitive per string.Equals; Id is
            // not compared here.
            return Label.Equals(((Panel)obj).Label);
        }

        /// <summary>
        /// Returns a hasch code for the current <see cref="Panel">Panel</see>.
        /// </summary>
        /// <returns>A hash code.</returns>
        public override int GetHashCode()
        {
            // Hashes Label, the only member that Equals compares.
            return Label.GetHashCode();
        }

        /// <summary>
        /// Returns the <see cref="Label">label</see> of the panel.
        /// </summary>
        /// <returns>The panel label.</returns>
        public override string ToString()
        {
            // Never null, since Label always holds at least an empty string.
            return Label;
        }
    }
}
