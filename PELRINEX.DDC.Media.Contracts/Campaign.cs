/*
 * Campaign contract with its own Id, Name and Alias, plus the validity dates inherited from
 * ValidFromTo.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Campaign : ValidFromTo
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Alias { get; set; }

        /// <summary>
        /// A non-blank trimmed Alias becomes a prefix: Alias " SP " and Name "Summer" give
        /// "SP_Summer". A null or blank Alias gives Name alone.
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
