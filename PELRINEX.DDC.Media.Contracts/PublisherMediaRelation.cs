/*
 * Links a publisher to a medium for one MediaSystemMediaType over the validity dates from
 * ValidFromTo. Its own Id identifies the link.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class PublisherMediaRelation : ValidFromTo
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public MediaSystemMediaType MediaType { get; set; }

        [DataMember]
        public Publisher Publisher { get; set; }

        [DataMember]
        public Media Media { get; set; }
    }
}
