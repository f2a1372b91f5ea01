/*
 * Login data with a name, domain, password and token, serialized in the Authentication namespace
 * that IAuthenticationService also uses. The same type is both sent to and returned from the logon
 * operations.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Authentication")]
    public class UserCredentials
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Token { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Domain { get; set; }
    }
}
