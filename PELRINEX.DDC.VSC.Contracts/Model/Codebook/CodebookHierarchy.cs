using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Codebook
{
    /// <summary>
    /// Represents a hierarchy in the codebook.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public sealed class CodebookHierarchy : CodebookItem
    {
        /// <summary>
        /// Gets or sets a list of hierarchy items recursively.
        /// </summary>
        /// <value>The characteristics.</value>
        [NonSerialized]
        private IList<CodebookItem> _itemsInternal;

        /// <summary>
        /// The backing field of the Property <see cref="HierarchyId"/>.
        /// </summary>
        [NonSerialized]
        private int _hierarchyId;

        /// <summary>
        /// Gets or sets a list of hierarchy items recursively for internal purposes.
        /// </summary>
        /// <value>The items.</value>
        [XmlIgnore]
        [SoapIgnore]
        internal IList<CodebookItem> ItemsInternal
        {
            get
            {
                // The field is NonSerialized, so it is null after binary deserialisation and Items
                // is left as the wire form.
                return _itemsInternal;
            }

            set
            {
                _itemsInternal = value;
            }
        }

        /// <summary>
        /// Gets or sets the hierarchy id for internal purposes.
        /// </summary>
        /// <value>The hierarchy id.</value>
        [XmlIgnore]
        [SoapIgnore]
        internal int HierarchyId
        {
            get
            {
                // NonSerialized as well, so this reads 0 after binary deserialisation.
                return _hierarchyId;
            }

            set
            {
                _hierarchyId = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of hierarchy items recursively.
        /// </summary>
        /// <value>The characteristics.</value>
        [DataMember(IsRequired = true)]
        public CodebookItem[] Items { get; set; }
    }
}
