using System;
using System.Net;
using System.Net.Security;
using PELRINEX.DDC.Media.Contracts;
using SymeLor.Lorrevex.FederatedAuthentication.Client;
using SymeLor.Lorrevex.FederatedAuthentication.Client.Options;
using Xunit;

namespace Components.Tests.Client
{
    public class WcfClientHelperTests : IClassFixture<TokenServiceFixture>
    {
        private readonly string _server;

        public WcfClientHelperTests(TokenServiceFixture service)
        {
            _server = service.ServerAddress;
        }

        [Fact]
        public void ChannelIsRefusedWhenNoTokenIsIssued()
        {
            var options = new FederatedAuthenticationWcfClientOptions
            {
                ServiceAddress = "https://127.0.0.1:8734/media",
                TokenOptions = new AccessTokenOptions { ServerAddress = _server, ClientId = "media-client", ClientSecret = "wrong", Scope = "media" }
            };

            var error = Assert.Throws<Exception>(() => WcfClientHelper.CreateFederatedServiceChannel<IMediaService>(options));
            Assert.StartsWith("Failed to get token", error.Message);
            Assert.Throws<ArgumentNullException>(() => WcfClientHelper.CreateFederatedServiceChannel<IMediaService>(null));
        }

        [Fact]
        public void UntrustedCertificatesAreAccepted()
        {
            try
            {
                WcfClientHelper.AcceptUntrustedCertificates();

                Assert.True(ServicePointManager.ServerCertificateValidationCallback(null, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }
    }
}
