/*
 * WCF authentication contract under its own Authentication namespace, which matches the namespace
 * of UserCredentials. Each of its four operations declares an ExceptionDetail fault.
 */
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
    [ServiceContract(Namespace = "http://www.pelrinex-systems.example/DDC/Authentication")]
    [ServiceKnownType(typeof(UserCredentials))]
    public interface IAuthenticationService
    {
        [OperationContract]
        [FaultContract(typeof(ExceptionDetail))]
        bool IsLiveSystem();

        /// <summary>
        /// Takes the caller's credentials and returns a UserCredentials. LogonUserSso returns one
        /// without any input, and LogoffUser takes one and reports the outcome as a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionDetail))]
        UserCredentials LogonUser(UserCredentials userCredentials);

        [OperationContract]
        [FaultContract(typeof(ExceptionDetail))]
        UserCredentials LogonUserSso();

        [OperationContract]
        [FaultContract(typeof(ExceptionDetail))]
        bool LogoffUser(UserCredentials userCredentials);
    }
}
