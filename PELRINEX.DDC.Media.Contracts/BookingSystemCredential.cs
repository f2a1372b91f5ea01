/*
 * Holds one user entry for a booking system, with separate live and test user names. This contract
 * carries no password.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class BookingSystemCredential
    {
        [DataMember]
        public string User { get; set; }

        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string TestUserName { get; set; }
    }
}
