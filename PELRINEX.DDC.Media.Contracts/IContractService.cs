/*
 * Declares a token-based WCF contract that returns the EDI orders of one campaign given by an int.
 * The ServiceKnownType attributes let the serializer accept DiscountBase, Contract and
 * SpecialAgreement instances in this contract's messages.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
  [ServiceContract(Namespace = "http://www.vendor.example/DDC/Media")]
  [ServiceKnownType(typeof(DiscountBase))]
  [ServiceKnownType(typeof(Contract))]
  [ServiceKnownType(typeof(SpecialAgreement))]
  public interface IContractService : IServiceBase
  {
    #region EdiOrder

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<EdiOrder> GetEdiOrdersByCampaign(string userToken, int campaign);

    #endregion
  }
}
