/*
 * Product family contract that adds an Alias to the Id and Name inherited from BaseDataObject.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    /// <summary>
    /// Represents a product family.
    /// </summary>
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class ProductFamily : BaseDataObject
    {
        #region DataMember(s)
        [DataMember]
        public string Alias { get; set; }
        #endregion

        /// <summary>
        /// Drops the Id from the base form. Alias "PF" with Name "Drinks" gives "PF_Drinks", while
        /// a null or whitespace Alias returns Name alone.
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
