/*
 * Declares a token-based WCF contract for reading publisher-media relations, filtered by a
 * collection of media types, and publisher-media-service relations, with GetInterfaceVersion
 * inherited from IServiceBase.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
  [ServiceContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public interface IMediaService : IServiceBase
  {
    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<PublisherMediaRelation> GetPublisherMediaRelations(
      string userToken,
      ICollection<MediaSystemMediaType> mediaTypes);

    [OperationContract]
    [FaultContract(typeof(ExceptionDetail))]
    IList<PublisherMediaServiceRelation> GetPublisherMediaServiceRelations(
      string userToken);
  }
}
