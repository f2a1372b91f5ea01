/*
 * TV media plan that links a Guid TV campaign Id to an optional int media campaign Id.
 * TvCampaignId always holds a Guid, which is Guid.Empty if unset, while MediaCampaignId may be
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class TvMediaPlan
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid TvCampaignId { get; set; }

        [DataMember]
        public int? MediaCampaignId { get; set; }
    }
}
