/*
 * Assigns a BookingSystem, with its stations and credentials, to a publisher. Unlike the media
 * relation, it carries no validity dates.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class PublisherMediaServiceRelation
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public Publisher Publisher { get; set; }

        [DataMember]
        public BookingSystem BookingSystem { get; set; }
    }
}
