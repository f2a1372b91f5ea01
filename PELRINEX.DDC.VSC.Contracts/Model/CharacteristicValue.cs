using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
    /// <summary>
    /// Gets the characteristic value information.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public struct CharacteristicValue
    {
        /// <summary>
        /// Gets or sets the optional id of a parent characteristic value.
        /// </summary>
        /// <value>The parent id.</value>
        [DataMember(IsRequired = true)]
        public int? Parent { get; set; }

        /// <summary>
        /// Gets or sets the characteristic value.
        /// </summary>
        /// <value>The value.</value>
        [DataMember(IsRequired = true)]
        public int Value { get; set; }

        /// <summary>
        /// Gets or sets the characteristic value label.
        /// </summary>
        /// <value>The characteristic value label.</value>
        [DataMember(IsRequired = true)]
        public string Label { get; set; }

        /// <summary>
        /// Implements the <c>==</c> operator.
        /// </summary>
        /// <param name="v1">The first <see cref="CharacteristicValue"/>.</param>
        /// <param name="v2">The second <see cref="CharacteristicValue"/>.</param>
        /// <returns>
        ///   <c>true</c>, if both items are equal; otherwise <c>false</c>.
        /// </returns>
        public static bool operator ==(CharacteristicValue v1, CharacteristicValue v2)
        {
            // Equality is delegated to Equals, so two values with the same Value compare equal
            // even when Parent or Label differ.
            return v1.Equals(v2);
        }

        /// <summary>
        /// Implements the <c>!=</c> operator.
        /// </summary>
        /// <param name="v1">The first <see cref="CharacteristicValue"/>.</param>
        /// <param name="v2">The second <see cref="CharacteristicValue"/>.</param>
        /// <returns>
        ///   <c>false</c>, if both items are equal; otherwise <c>true</c>.
        /// </returns>
        public static bool operator !=(CharacteristicValue v1, CharacteristicValue v2)
        {
            // Kept as the exact negation of Equals so that == and != can never both be true for
            // the same pair.
            return !v1.Equals(v2);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A boxed CharacteristicValue is required; null or any other type, including a
            // Nullable wrapper that is null, yields false.
            if (!(obj is CharacteristicValue))
            {
                return false;
            }

            // Only Value takes part in equality; Parent and Label are ignored, so duplicates by
            // Value collapse in sets and dictionaries.
            return Value.Equals(((CharacteristicValue)obj).Value);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes Value alone to stay consistent with Equals, which also compares only Value.
            return Value.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="CharacteristicValue"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="CharacteristicValue"/>.</returns>
        public override string ToString()
        {
            // Invariant culture keeps the number format stable across locales; a null Label prints
            // as empty, e.g. Value 7 with null Label gives "7 - ".
            return string.Format(CultureInfo.InvariantCulture, "{0} - {1}", Value, Label ?? string.Empty);
        }
    }
}
