/*
 * Callback that calculations and searches use to report a percentage and a message, getting a bool
 * back.
 */
using System.ServiceModel;

namespace PELRINEX.DDC.VSC.Contracts.Interfaces
{
	[ServiceContract(Namespace = "http://www.vendor.example/DDC/VSC")]
	public interface IProgressCallback
	{
		[OperationContract]
		bool Progress(int progressPercentage, string message);
	}
}
