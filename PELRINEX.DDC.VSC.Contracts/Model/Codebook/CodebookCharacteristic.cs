using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Codebook
{
    /// <summary>
    /// Represents a characteristic in the codebook.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public class CodebookCharacteristic : CodebookItem
    {
        /// <summary>
        /// Gets or sets the unique tag.
        /// </summary>
        /// <value>The Characteristic UniqueTag.</value>
        [DataMember(IsRequired = true)]
        public string UniqueTag { get; set; }

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        /// <value>The <see cref="CharacteristicDataType"/> value.</value>
        [DataMember(IsRequired = true)]
        public CharacteristicDataType DataType { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The characteristic id.</value>
        [DataMember(IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodebookCharacteristic"/> class.
        /// </summary>
        internal CodebookCharacteristic()
        {
            // Defaults avoid nulls; because UniqueTag starts empty, equality falls back to Id
            // until a tag is set.
            UniqueTag = string.Empty;
            Label = string.Empty;
            DataType = CharacteristicDataType.Unknown;
        }

        #region Members of Object

        /// <summary>
        /// Compares two <see cref="CodebookCharacteristic"/> items for equality.
        /// </summary>
        /// <param name="obj">The item to compare with.</param>
        /// <returns>
        ///   <c>true</c> if the items are equal; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Any subclass instance is accepted, so the comparison is not restricted to the exact
            // type.
            var that = obj as CodebookCharacteristic;
            if (that == null)
            {
                return false;
            }

            // Only when both tags are null or empty is Id compared; with exactly one tag empty the
            // items are unequal.
            if (string.IsNullOrEmpty(UniqueTag) && string.IsNullOrEmpty(that.UniqueTag))
            {
                return Id.Equals(that.Id);
            }

            // Ordinal comparison of tags; Id is ignored once either side has a tag.
            return UniqueTag == that.UniqueTag;
        }

        /// <summary>
        /// Returns a hash code for this item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Matches Equals: tagged items hash by tag, untagged ones by Id.
            if (!string.IsNullOrEmpty(UniqueTag))
            {
                return UniqueTag.GetHashCode();
            }

            return Id.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current item.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current item.</returns>
        public override string ToString()
        {
            // Invariant format, e.g. Id 12 with Label "Age" gives "12 - Age".
            return string.Format(CultureInfo.InvariantCulture, "{0} - {1}", Id, Label ?? string.Empty);
        }

        #endregion
    }
}
