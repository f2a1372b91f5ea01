/*
 * Base WCF contract that gives every derived service a GetInterfaceVersion call returning an int.
 */
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
  [ServiceContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public interface IServiceBase
  {
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    int GetInterfaceVersion();
  }
}
