/*
 * Declares a token-based WCF contract for reading dispos, which are returned as DispoBase. The
 * ServiceKnownType list names the Dispo types so the serializer can send and receive them wherever
 * DispoBase is declared. A new dispo type needs an entry in this list to pass through this
 * contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using PELRINEX.DDC.Media.Contracts;

namespace PELRINEX.DDC.Media.Contracts
{
  [ServiceContract(Namespace = "http://www.vendor.example/DDC/Media")]
  [ServiceKnownType(typeof(DispoBase))]
  [ServiceKnownType(typeof(DispoTv))]
  [ServiceKnownType(typeof(DispoCinema))]
  [ServiceKnownType(typeof(DispoMeansOfTransport))]
  [ServiceKnownType(typeof(DispoMiscellaneous))]
  [ServiceKnownType(typeof(DispoNonMedia))]
  [ServiceKnownType(typeof(DispoOnline))]
  [ServiceKnownType(typeof(DispoOutOfHome))]
  [ServiceKnownType(typeof(DispoPoster))]
  [ServiceKnownType(typeof(DispoPrint))]
  [ServiceKnownType(typeof(DispoRadio))]
  [ServiceKnownType(typeof(DispoShopRadio))]
  [ServiceKnownType(typeof(DispoVideotext))]
  public interface IDispoService : IServiceBase
  {
    #region Dispo

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<DispoBase> GetDisposByCampaign(
      string userToken,
      int campaign,
      MediaSystemMediaType mediaTypes,
      ICollection<MediaSystemDispoState> dispoStates);

    
    /// <summary>
    /// The only operation here without a user token; it takes customer, product and product variant
    /// ids.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<DispoBase> GetDispos(int idCustomer, int idProduct, int idProductVariant);

    #endregion
  }
}
