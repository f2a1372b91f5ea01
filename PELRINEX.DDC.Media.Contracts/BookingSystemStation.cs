/*
 * Maps a Media record to the station Id that the booking service uses for it.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class BookingSystemStation
    {
        [DataMember]
        public Media Media { get; set; }

        [DataMember]
        public int ServiceStationId { get; set; }
    }
}
