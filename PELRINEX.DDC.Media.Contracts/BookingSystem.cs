/*
 * Describes one booking service by its type, a live and a test address, and the stations and
 * credentials used with it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class BookingSystem
    {
        [DataMember]
        public BookingSystemType ServiceType { get; set; }

        [DataMember]
        public string ServiceAddress { get; set; }

        [DataMember]
        public string TestServiceAddress { get; set; }

        /// <summary>
        /// A sender that omits either list leaves that property null, because neither member is
        /// marked required.
        /// </summary>
        [DataMember]
        public IList<BookingSystemStation> Stations { get; set; }

        [DataMember]
        public IList<BookingSystemCredential> Credentials { get; set; }
    }
}
