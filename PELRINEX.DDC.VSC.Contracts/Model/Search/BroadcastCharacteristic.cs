using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
	/// <summary>
    /// Repräsentiert ein Sendungsmerkmal.
	/// </summary>
	[Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	[DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Serializable struct")]
	public struct BroadcastCharacteristic
	{
	    /// <summary>
	    /// Gets or sets the unique tag.
	    /// </summary>
	    /// <value>The unique tag.</value>
        [DataMember(IsRequired = true)]
        public string UniqueTag { get; set; }

	    /// <summary>
	    /// Gets or sets the label.
	    /// </summary>
	    /// <value>The label.</value>
        [DataMember(IsRequired = true)]
        public string Label { get; set; }

	    /// <summary>
	    /// Gets or sets the hierarchy.
	    /// </summary>
	    /// <value>The hierarchy.</value>
        [DataMember(IsRequired = true)]
        public string Hierarchy { get; set; }

	    /// <summary>
        /// Gets or sets the characteristic kind.
	    /// </summary>
	    /// <value>The kind.</value>
        [DataMember(IsRequired = true)]
        public CharacteristicKind Kind { get; set; }

	    /// <summary>
		/// Implements the <c>==</c> operator.
		/// </summary>
        /// <param name="c1">The first <see cref="BroadcastCharacteristic"/>.</param>
	    /// <param name="c2">The second <see cref="BroadcastCharacteristic"/>.</param>
		/// <returns>
		///   <c>true</c> , if both objects are equal; otherwise <c>false</c>.
		/// </returns>
		public static bool operator ==(BroadcastCharacteristic c1, BroadcastCharacteristic c2)
		{
			// Delegates to Equals, so only UniqueTag decides equality.
			return c1.Equals(c2);
		}

		/// <summary>
		/// Implements the <c>!=</c> operator.
		/// </summary>
        /// <param name="c1">The first <see cref="BroadcastCharacteristic"/>.</param>
        /// <param name="c2">The second <see cref="BroadcastCharacteristic"/>.</param>
		/// <returns>
		///   <c>false</c> , if both objects are equal; otherwise <c>true</c>.
		/// </returns>
		public static bool operator !=(BroadcastCharacteristic c1, BroadcastCharacteristic c2)
		{
			// The exact negation of Equals.
			return !c1.Equals(c2);
		}

	    /// <summary>
	    /// Determines whether the specified <see cref="object" /> is equal to this instance.
	    /// </summary>
	    /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
	    /// <returns>
	    /// <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
	    /// </returns>
	    public override bool Equals(object obj)
		{
			// Null and other types are never equal.
			if (!(obj is BroadcastCharacteristic))
			{
				return false;
			}

            // Ordinal and null-aware: two null tags are equal, and Label, Hierarchy and Kind are
            // ignored.
            return string.Equals(UniqueTag, ((BroadcastCharacteristic)obj).UniqueTag, StringComparison.Ordinal);
		}

	    /// <summary>
	    /// Returns a hash code for this instance.
	    /// </summary>
	    /// <returns>
	    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
	    /// </returns>
	    public override int GetHashCode()
		{
            if (UniqueTag == null)
            {
                // Null tags hash to 0, consistent with two null tags comparing equal.
                return 0;
            }

            // An empty tag hashes differently from null, and Equals also treats empty and null as
            // unequal.
            return UniqueTag.GetHashCode();
		}

	    /// <summary>
	    /// Returns a <see cref="string" /> that represents this instance.
	    /// </summary>
	    /// <returns>
	    /// A <see cref="string" /> that represents this instance.
	    /// </returns>
	    public override string ToString()
		{
			// Format is "hierarchy - label (tag)", with nulls printed as empty.
			return string.Format(CultureInfo.InvariantCulture, "{0} - {1} ({2})", Hierarchy ?? string.Empty, Label ?? string.Empty, UniqueTag ?? string.Empty);
		}
	}
}
