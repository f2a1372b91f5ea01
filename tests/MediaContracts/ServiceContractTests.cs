/*
 * Checks that each media service interface can be turned into a WCF contract description, and that
 * the descriptions carry the expected operations, namespace, inherited operations, known types and
 * fault details. A ChannelFactory over a BasicHttpBinding builds each description, and the single
 * test compares them.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using PELRINEX.DDC.Media.Contracts;
using Xunit;

namespace Components.Tests.MediaContracts
{
    public class ServiceContractTests
    {
        private static ContractDescription Contract<T>()
        {
            // Constructing the ChannelFactory builds the endpoint description without opening a
            // channel, so nothing needs to listen at the address; only Endpoint.Contract is used.
            return new ChannelFactory<T>(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:8733/service")).Endpoint.Contract;
        }

        [Fact]
        public void EachServiceInterfaceYieldsAContract()
        {
            var contracts = new[]
            {
                Contract<IAuthenticationService>(), Contract<IDDCMediaWorkerService>(), Contract<ICampaignService>(),
                Contract<IClientService>(), Contract<IContractService>(), Contract<IDispoService>(), Contract<IMediaService>()
            };

            // Operation names are compared in the order the description lists them, so reordering
            // them in the interface fails this assertion.
            Assert.Equal(new[] { "IsLiveSystem", "LogonUser", "LogonUserSso", "LogoffUser" },
                contracts[0].Operations.Select(o => o.Name).ToArray());
            Assert.Equal("http://www.pelrinex-systems.example/DDC/Authentication", contracts[0].Namespace);
            // Every contract except the authentication one at index zero is expected to expose
            // GetInterfaceVersion.
            Assert.All(contracts.Skip(1), c => Assert.Contains(c.Operations, o => o.Name == "GetInterfaceVersion"));
            // The worker service's contract must include operations declared on
            // IDDCMediaDataService, so that interface's operations are inherited into it.
            Assert.Contains(contracts[1].Operations, o => o.DeclaringContract.ContractType == typeof(IDDCMediaDataService));
            var dispos = contracts[5].Operations.Find("GetDisposByCampaign");
            Assert.Contains(typeof(DispoTv), dispos.KnownTypes);
            // Single requires exactly one fault contract on this operation, and its detail type is
            // ExceptionDetail.
            Assert.Equal(typeof(ExceptionDetail), dispos.Faults.Single().DetailType);
        }
    }
}
