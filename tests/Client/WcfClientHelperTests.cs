/*
 * Checks that building a federated WCF channel fails when no token can be had or the options are
 * null. Also checks that accepting untrusted certificates installs a process-wide validation
 * callback that passes.
 */
using System;
using System.Net;
using System.Net.Security;
using PELRINEX.DDC.Media.Contracts;
using SymeLor.Lorrevex.FederatedAuthentication.Client;
using SymeLor.Lorrevex.FederatedAuthentication.Client.Options;
using Xunit;

namespace Components.Tests.Client
{
    public class WcfClientHelperTests
    {
        [Fact]
        public void ChannelIsRefusedWhenNoTokenIsIssued()
        {
            var options = new FederatedAuthenticationWcfClientOptions
            {
                ServiceAddress = "https://127.0.0.1:8734/media",
                TokenOptions = new AccessTokenOptions
                {
                    ServerAddress = "http://127.0.0.1:" + TokenServiceFixture.FreePort(), ClientId = "media-client", ClientSecret = "media-secret", Scope = "media"
                }
            };

            // Assert.Throws demands exactly Exception, not a subclass of it.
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
                // The callback is global to the process; clearing it keeps it from reaching later
                // tests.
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }
    }
}
