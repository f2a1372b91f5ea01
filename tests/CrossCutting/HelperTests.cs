/*
 * Covers small cross-cutting helpers: reading claims from JSON through a contract resolver, slash
 * and character string extensions, running a task synchronously, and accepting untrusted
 * certificates process-wide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Claims;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting.Identity;
using Xunit;

namespace Components.Tests.CrossCutting
{
    public class HelperTests
    {
        [Fact]
        public void ClaimsAreReadFromJsonThroughTheResolver()
        {
            // The resolver builds Claim objects from the Type and Value fields.
            var claims = JsonConvert.DeserializeObject<List<Claim>>(
                "[{\"Type\":\"System\",\"Value\":\"Media\"},{\"Type\":\"EpmUserId\",\"Value\":\"17\"}]",
                new JsonSerializerSettings { ContractResolver = new ClientsJsonResolver() });

            Assert.Equal(new[] { "System=Media", "EpmUserId=17" }, claims.Select(c => c.Type + "=" + c.Value).ToArray());
            // The resolver supports reading only; serializing a claim with it throws.
            Assert.Throws<NotSupportedException>(() => JsonConvert.SerializeObject(claims[0],
                new JsonSerializerSettings { ContractResolver = new ClientsJsonResolver() }));
        }

        [Fact]
        public void StringExtensionsAdjustSlashesAndCharacters()
        {
            Assert.Equal("a/", "a".EnsureTrailingSlash());
            Assert.Equal("a/", "a/".EnsureTrailingSlash());
            // Only one leading slash is removed, so "//a" becomes "/a".
            Assert.Equal("/a", "//a".EnsureNoLeadingSlash());
            // The hyphen and underscore go, while the accented letter stays because it counts as a
            // letter.
            Assert.Equal("a1é", "a-1_é".OnlyLettersOrDigits());
            Assert.Null(((string)null).OnlyLettersOrDigits());
        }

        [Fact]
        public void SyncReturnsTheResultAndRethrowsTheOriginalException()
        {
            Assert.Equal(4, TaskHelper.Sync(() => Task.FromResult(4)));
            // Task.Yield makes the throw happen after a real asynchronous hop; Sync still surfaces
            // the TimeoutException itself rather than an AggregateException.
            Assert.Throws<TimeoutException>(() => TaskHelper.Sync(async () =>
            {
                await Task.Yield();
                throw new TimeoutException();
            }));
        }

        [Fact]
        public void UntrustedCertificatesAreAcceptedAfterTheCall()
        {
            try
            {
                Certificates.AcceptUntrustedCertificates();

                Assert.True(ServicePointManager.ServerCertificateValidationCallback(
                    null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
            }
            finally
            {
                // Clearing the global callback keeps it from reaching other tests.
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }
    }
}
