/*
 * Customer contract that adds an Alias to the Id and Name inherited from BaseDataObject.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    /// <summary>
    /// Represents a Customer.
    /// </summary>
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Customer : BaseDataObject
    {
        #region DataMember(s)
        [DataMember]
        public string Alias { get; set; }
        #endregion

        /// <summary>
        /// Replaces the base "Id - Name" form, so the Id never appears. A non-blank trimmed Alias
        /// is joined to Name with an underscore; otherwise Name alone is returned.
        /// </summary>
        public override string ToString()
        {
            var alias = Alias != null ? Alias.Trim() : string.Empty;

            return string.IsNullOrEmpty(alias)
                       ? Name
                       : string.Format("{0}_{1}", alias, Name);
        }
    }
}
