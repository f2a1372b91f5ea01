/*
 * Adds in-process overloads to the calculation contract: broadcast-list calculation without target
 * groups or with a progress callback, and potential for a single target group. These members have
 * no OperationContract attribute, so WCF does not expose them.
 */
using System.Collections.Generic;

using PELRINEX.DDC.VSC.Contracts.Model;

namespace PELRINEX.DDC.VSC.Contracts.Interfaces
{
	public interface ICalculationProviderExtended: ICalculationProvider
	{
		CalculationResult Calculate(AnalysisType analysisType, BroadcastList broadcastList, TargetGroup universe);
        
		CalculationResult Calculate(AnalysisType analysisType, BroadcastList broadcastList, TargetGroup universe, IList<TargetGroup> targetGroups, IProgressCallback progressCallback);
        
		CalculationResult Calculate(AnalysisType analysisType, BroadcastList broadcastList, TargetGroup universe, IProgressCallback progressCallback);
        
		TargetGroupCalculationResult CalculatePotential(TargetGroup targetGroup);
	}
}
