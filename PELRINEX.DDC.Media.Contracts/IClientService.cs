/*
 * Declares a WCF service contract for reading customers, products, product variants and families,
 * the hierarchy, and address-customer relations. Every call is identified by a string user token,
 * and every operation declares ExceptionDetail as its fault type. Through IServiceBase it also
 * exposes GetInterfaceVersion.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
  [ServiceContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public interface IClientService : IServiceBase
  {
    #region Client

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<Customer> GetCustomers(string userToken);

    #endregion

    #region Product

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<Product> GetProducts(string userToken);

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<ProductVariant> GetProductVariants(string userToken);

    [OperationContract]
    [FaultContract(typeof (ExceptionDetail))]
    IList<ProductFamily> GetProductFamilies(string userToken);

    #endregion

    #region Hierarchy

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<Hierarchy> GetHierarchy(string userToken);

    #endregion

    #region AddressCustomerRelation

    /// <summary>
    /// This is the only operation here that takes input besides the token: a list of int values
    /// passed as customers.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<AddressCustomerRelation> GetAddressCustomerRelations(string userToken, IList<int> customers);

    #endregion
 
  }
}
