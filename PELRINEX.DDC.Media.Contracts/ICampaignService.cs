/*
 * WCF campaign lookup contract that extends IServiceBase. Both operations take UserCredentials on
 * every call and may fault with ExceptionDetail.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PELRINEX.DDC.Media.Contracts
{
    [ServiceContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public interface ICampaignService : IServiceBase
    {
        [OperationContract]
        [FaultContract(typeof(ExceptionDetail))]
        IList<Campaign> GetCampaignsByCustomer(UserCredentials userCredentials, int customer);

        /// <summary>
        /// Filters by an int hierarchy value and a MediaSystemMediaType, whereas
        /// GetCampaignsByCustomer takes only a customer int.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionDetail))]
        IList<Campaign> GetCampaigns(UserCredentials userCredentials, int hierarchy, MediaSystemMediaType mediaTypes);
    }
}
