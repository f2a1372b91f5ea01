/*
 * WCF service contract for audience calculations: three Calculate overloads take an analysis type,
 * a broadcast list or a search, a universe and target groups, and return a CalculationResult.
 * CalculatePotential takes only target groups. The known-type attributes let WCF carry the three
 * listed search subclasses where a SearchBase is declared.
 */
using System.Collections.Generic;
using System.ServiceModel;

using PELRINEX.DDC.VSC.Contracts.Model;
using PELRINEX.DDC.VSC.Contracts.Model.Search;

namespace PELRINEX.DDC.VSC.Contracts.Interfaces
{
    [ServiceContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [ServiceKnownType(typeof(TimeSegmentSearch))]
    [ServiceKnownType(typeof(BroadcastSearch))]
    [ServiceKnownType(typeof(AdvertisingSearch))]
    public interface ICalculationProvider
    {
        /// <summary>
        /// WCF needs a distinct operation name for each overload, so two Calculate overloads get
        /// explicit names and the callback overload keeps the plain name Calculate.
        /// </summary>
        [OperationContract(Name = "CalculateWithBroadcastList")]
        CalculationResult Calculate(
            AnalysisType analysisType,
            BroadcastList broadcastList,
            TargetGroup universe,
            IList<TargetGroup> targetGroups);
        
        [OperationContract(Name = "CaluclateWithSearchBase")]
        CalculationResult Calculate(AnalysisType analysisType, 
            SearchBase searchBase, 
            TargetGroup universe, 
            IList<TargetGroup> targetGroups);
        
        [OperationContract]
        CalculationResult Calculate(
            AnalysisType analysisType, 
            SearchBase searchBase, 
            TargetGroup universe, 
            IList<TargetGroup> targetGroups,
            IProgressCallback progressCallback);

        [OperationContract]
        IList<TargetGroupCalculationResult> CalculatePotential(IList<TargetGroup> targetGroups);
    }
}
