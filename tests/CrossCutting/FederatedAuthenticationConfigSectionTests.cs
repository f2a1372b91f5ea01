/*
 * Reads the federated authentication configuration section and checks the server address, the
 * settings of both clients, and the debug users with their claims.
 */
using System.Linq;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting.Configuration;
using Xunit;

namespace Components.Tests.CrossCutting
{
    public class FederatedAuthenticationConfigSectionTests
    {
        [Fact]
        public void ReadsServerClientsScopesClaimsAndDebugUsers()
        {
            var section = FederatedAuthenticationConfigSection.GetSection();

            Assert.Equal("https://127.0.0.1:5001/", section.ServerAddress);
            var identity = section.IdentityClient;
            Assert.Equal("portal", identity.Name);
            Assert.True(identity.Enabled);
            Assert.True(identity.Debug);
            // Scope and claim names come back in configuration order.
            Assert.Equal(new[] { "openid", "media" }, identity.RequiredScopes.Select(s => s.Name).ToArray());
            Assert.Equal(new[] { "System:Media", "System:Vsc" }, identity.RequiredClaims.Select(c => c.Type + ":" + c.Value).ToArray());
            var users = identity.DebugUsers.ToArray();
            Assert.Equal(new[] { "alice", "bob" }, users.Select(u => u.UserName).ToArray());
            Assert.Equal("wonderland", users[0].Password);
            // Single also asserts that alice has exactly one claim.
            Assert.Equal("EpmUserId:17", users[0].Claims.Select(c => c.Type + ":" + c.Value).Single());
            // A user without claims gives an empty collection, not null.
            Assert.Empty(users[1].Claims);

            // The resource client is disabled and lists no required scopes.
            var resource = section.ResourceClient;
            Assert.Equal("media-api", resource.Name);
            Assert.Equal("api-secret", resource.Secret);
            Assert.False(resource.Enabled);
            Assert.Empty(resource.RequiredScopes);
        }
    }
}
