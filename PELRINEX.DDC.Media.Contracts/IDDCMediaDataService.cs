/*
 * Declares the broad WCF read contract for dispos, campaigns and their relations, media plans,
 * customers, products, hierarchies, agencies, EDI orders and publishers. Unlike the token-based
 * contracts, every operation here takes a UserCredentials object first. Many queries come in
 * pairs: one without a date, and one ending in ByDate that adds a DateTime. WCF requires operation
 * names to be unique within a contract, so each variant has its own name rather than being an
 * overload. This contract does not derive from IServiceBase; IDDCMediaWorkerService combines the
 * two.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
  [ServiceContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public interface IDDCMediaDataService
  {
    #region Dispo

    /// <summary>
    /// Takes one campaign id, one MediaSystemMediaType and a collection of MediaSystemDispoState
    /// values, and returns DispoBase items. IDispoService declares the Dispo types as known types
    /// for its token-based version of this call.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<DispoBase> GetDisposByCampaign(
      UserCredentials userCredentials,
      int campaign,
      MediaSystemMediaType mediaType,
      ICollection<MediaSystemDispoState> dispoStates);
    
    /// <summary>
    /// The date range is given by start and end; symelorIds narrows the result to those ids.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<DispoTv> GetSmallBookedTvDispos(UserCredentials userCredentials, DateTime start, DateTime end, IList<int> symelorIds);

    /// <summary>
    /// Returns a map from Guid keys to int values and takes no filter besides the credentials.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    Dictionary<Guid, int> GetLinkedTvCampaigns(UserCredentials userCredentials);

    #endregion

    #region Campaign

    /// <summary>
    /// Takes a hierarchy id as an int and a single media type value.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<Campaign> GetCampaigns(
      UserCredentials userCredentials,
      int hierarchy,
      MediaSystemMediaType mediaTypes);
    /// <summary>
    /// Same inputs as GetCampaigns, plus a DateTime at the end.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<Campaign> GetCampaignsByDate(
      UserCredentials userCredentials,
      int hierarchy,
      MediaSystemMediaType mediaType,
      DateTime date);
    /// <summary>
    /// Filters only by media type; the two operations that follow narrow the result further by
    /// hierarchy or by date.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<ClientBaseCampaignRelation> GetCampaignRelations(
      UserCredentials userCredentials,
      MediaSystemMediaType mediaType);

    /// <summary>
    /// The parameter order differs from GetCampaignsByDate: media type, then date, then hierarchy
    /// id last.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<ClientBaseCampaignRelation> GetCampaignRelationsForHierarchy(
      UserCredentials userCredentials,
      MediaSystemMediaType mediaType,
      DateTime date,
      int hierarchyId);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<ClientBaseCampaignRelation> GetCampaignRelationsByDate(
      UserCredentials userCredentials,
      MediaSystemMediaType mediaType,
      DateTime date);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<TvMediaPlan> GetMediaPlans(UserCredentials userCredentials);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<TvMediaPlan> GetMediaPlansByDate(UserCredentials userCredentials, DateTime date);

    #endregion

    #region Client

    /// <summary>
    /// Matches IClientService.GetCustomers but authenticates with UserCredentials instead of a
    /// token string.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<Customer> GetCustomers(UserCredentials userCredentials);

    #endregion

    #region Product

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<Product> GetProducts(UserCredentials userCredentials);

    /// <summary>
    /// idCustomer selects the customer; the ByDate variant adds a DateTime after it.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<Product> GetProductsByCustomer(UserCredentials userCredentials, int idCustomer);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<Product> GetProductsByCustomerByDate(UserCredentials userCredentials, int idCustomer, DateTime date);

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<ProductVariant> GetProductVariants(UserCredentials userCredentials);

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<ProductFamily> GetProductFamilies(UserCredentials userCredentials);

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<Hierarchy> GetHierarchy(UserCredentials userCredentials);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<Hierarchy> GetHierarchyByDate(UserCredentials userCredentials, DateTime date);
    #endregion

    #region Customer

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<AgencyCustomerRelation> GetAgencyCustomerRelations(UserCredentials userCredentials);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<AgencyCustomerRelation> GetAgencyCustomerRelationsByDate(UserCredentials userCredentials, DateTime date);

    /// <summary>
    /// Same call as in IClientService, with credentials in place of the token.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<AddressCustomerRelation> GetAddressCustomerRelations(UserCredentials userCredentials, IList<int> customers);

    #endregion

    #region ProductFamily

    /// <summary>
    /// Returns a single ProductFamily, not a list, for the int passed as idProduct.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    ProductFamily GetProductFamily(UserCredentials userCredentials, int idProduct);

    #endregion

    #region Hierarchy

    /// <summary>
    /// Unlike GetHierarchyByDate, this also takes a media type.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<Hierarchy> GetHierarchyWithCampaignByDate(UserCredentials userCredentials, DateTime date, MediaSystemMediaType mediaType);

    #endregion

    #region Dispo

    /// <summary>
    /// Has the same parameter list as GetDisposByCampaign but is a separate operation.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<DispoBase> GetDisposByDefaultCampaign(
      UserCredentials userCredentials,
      int campaign,
      MediaSystemMediaType mediaType,
      ICollection<MediaSystemDispoState> dispoStates);

    #endregion

    #region Agency
    /// <summary>
    /// Returns one Agency for a hierarchy, a business transaction type id, a media type and a date.
    /// GetAgencyEAForHierarchyId has an identical signature, so callers choose between the two by
    /// name alone.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    Agency GetAgencyAAForHierarchyId(
      UserCredentials userCredentials,
      int hierarchy,
      int businessTransactionTypeId,
      MediaSystemMediaType mediaType,
      DateTime date);

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    Agency GetAgencyEAForHierarchyId(
      UserCredentials userCredentials,
      int hierarchy,
      int businessTransactionTypeId,
      MediaSystemMediaType mediaType,
      DateTime date);

    /// <summary>
    /// Credential-based twin of IContractService.GetEdiOrdersByCampaign.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<EdiOrder> GetEdiOrdersByCampaign(UserCredentials userCredentials, int campaign);

    #endregion

    #region PublisherMediaRelation
    /// <summary>
    /// Takes a collection of media types, whereas most operations here take a single
    /// MediaSystemMediaType.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<PublisherMediaRelation> GetPublisherMediaRelations(UserCredentials userCredentials, ICollection<MediaSystemMediaType> mediaTypes);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<PublisherMediaRelation> GetPublisherMediaRelationsByDate(UserCredentials userCredentials, ICollection<MediaSystemMediaType> mediaTypes, DateTime date);
    #endregion
    #region PublisherMediaServiceRelation
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<PublisherMediaServiceRelation> GetPublisherMediaServiceRelations(UserCredentials userCredentials);
    #endregion
    #region Publisher
    /// <summary>
    /// Filters publishers by one media type.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<Publisher> GetPublishers(UserCredentials userCredentials, MediaSystemMediaType mediaType); 
    #endregion
  }
}
