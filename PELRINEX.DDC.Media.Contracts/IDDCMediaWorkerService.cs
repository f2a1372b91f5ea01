/*
 * Exposes, on one contract, all of IDDCMediaDataService's queries and GetInterfaceVersion, plus
 * three user-session operations that each return a bool.
 */
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
  [ServiceContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public interface IDDCMediaWorkerService: IDDCMediaDataService, IServiceBase
  {
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    bool SetLoggedOnUser(UserCredentials userCredentials);

    /// <summary>
    /// Unlike the other two session calls, this one takes UserLoginInformation rather than
    /// UserCredentials.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    bool LogonUserInternal(UserLoginInformation userLoginInformation);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    bool LogoffUser(UserCredentials userCredentials);
  }
}
