/*
 * Bundles UserCredentials with SSO and Initialize flags. It sits in the Media namespace, even
 * though the credentials inside use the Authentication one.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class UserLoginInformation
    {
        [DataMember]
        public UserCredentials UserCredentials { get; set; }

        [DataMember]
        public bool SSO { get; set; }

        [DataMember]
        public bool Initialize { get; set; }
    }
}
