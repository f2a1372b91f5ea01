/*
 * Links a Campaign to a client base Id for a date range. It declares its own ValidFrom and ValidTo
 * instead of deriving from ValidFromTo, and no order between them is enforced.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class ClientBaseCampaignRelation
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public Campaign Campaign { get; set; }

        [DataMember]
        public int IdClientBase { get; set; }

        [DataMember]
        public DateTime ValidFrom { get; set; }

        [DataMember]
        public DateTime ValidTo { get; set; }
    }
}
