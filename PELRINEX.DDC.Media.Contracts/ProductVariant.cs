/*
 * Product variant contract that adds an Alias to the Id and Name inherited from BaseDataObject.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    /// <summary>
    /// Represents a product variant.
    /// </summary>
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class ProductVariant : BaseDataObject
    {
        #region DataMember(s)
        [DataMember]
        public string Alias { get; set; }
        #endregion

        /// <summary>
        /// Same alias rule as the other client levels: Alias " V2" with Name "Light" gives
        /// "V2_Light", and a blank Alias returns just Name.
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
