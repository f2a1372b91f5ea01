/*
 * WCF contract that runs one search and returns the matching broadcasts as a BroadcastList. The
 * known-type attributes let WCF serialize the listed search and criterion subclasses wherever
 * their base type is declared.
 */
using System.ServiceModel;

using PELRINEX.DDC.VSC.Contracts.Model;
using PELRINEX.DDC.VSC.Contracts.Model.Search;

namespace PELRINEX.DDC.VSC.Contracts.Interfaces
{
    [ServiceContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [ServiceKnownType(typeof(TimeSegmentSearch))]
    [ServiceKnownType(typeof(BroadcastSearch))]
    [ServiceKnownType(typeof(AdvertisingSearch))]
    [ServiceKnownType(typeof(StationCriterion))]
    [ServiceKnownType(typeof(TimeSegmentCriterion))]
    [ServiceKnownType(typeof(AbsoluteDateCriterion))]
    public interface ISearchProvider
    {
        [OperationContract]
        BroadcastList Execute(SearchBase search);
    }
}
