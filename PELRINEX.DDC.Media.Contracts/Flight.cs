/*
 * Flight contract linked to its campaign only by the IdCampaign number, not by a Campaign
 * reference. It carries a decimal budget and the validity dates from ValidFromTo.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Flight : ValidFromTo
    {
        [DataMember]
        public string AdditionalCode { get; set; }
        [DataMember]
        public string Alias { get; set; }
        [DataMember]
        public decimal Budget { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int IdCampaign { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// Follows the same rule as Campaign: a trimmed, non-blank Alias "A1" with Name "Wave"
        /// gives "A1_Wave"; otherwise Name alone. Remark, Budget and AdditionalCode never appear.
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
