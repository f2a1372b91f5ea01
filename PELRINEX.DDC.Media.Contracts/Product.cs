/*
 * Product contract that adds an Alias to BaseDataObject.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    /// <summary>
    /// Represents a product or brand.
    /// </summary>
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Product : BaseDataObject
    {
        [DataMember]
        public string Alias { get; set; }

        /// <summary>
        /// Overrides the "Id - Name" form with the alias rule: trimmed Alias " BR " and Name "Cola"
        /// give "BR_Cola", and a blank Alias yields Name.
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
