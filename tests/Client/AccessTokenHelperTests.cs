using System;
using System.Linq;
using System.Threading.Tasks;
using SymeLor.Lorrevex.FederatedAuthentication.Client;
using SymeLor.Lorrevex.FederatedAuthentication.Client.Options;
using Xunit;

namespace Components.Tests.Client
{
    public class AccessTokenHelperTests : IClassFixture<TokenServiceFixture>
    {
        private readonly string _server;

        public AccessTokenHelperTests(TokenServiceFixture service)
        {
            _server = service.ServerAddress;
        }

        [Fact]
        public async Task TokensAreIssuedForTheClientAndOnBehalfOfAUser()
        {
            var client = await AccessTokenHelper.GetAsync(_server, "media-client", "media-secret", new[] { "media", "vsc" });
            var user = await AccessTokenHelper.GetOnBehalfOfUserAsync(_server + "/", "media-client", "media-secret", "media", "alice", "wonderland");

            Assert.Equal(AccessTokenResultType.Success, client.Result);
            Assert.Equal(3, client.Token.Split('.').Length);
            Assert.Equal(AccessTokenResultType.Success, user.Result);
            Assert.NotEqual(client.Token, user.Token);
        }

        [Fact]
        public async Task OAuthErrorsAreMappedToResultTypes()
        {
            Assert.Equal(AccessTokenResultType.Error_InvalidClient, (await AccessTokenHelper.GetAsync(_server, "media-client", "wrong", "media")).Result);
            Assert.Equal(AccessTokenResultType.Error_InvalidScope, (await AccessTokenHelper.GetAsync(_server, "media-client", "media-secret", "billing")).Result);
            Assert.Equal(AccessTokenResultType.Error_InvalidGrant,
                (await AccessTokenHelper.GetOnBehalfOfUserAsync(_server, "media-client", "media-secret", "media", "alice", "wrong")).Result);
        }

        [Fact]
        public async Task NetworkFailuresAndInvalidOptionsAreReported()
        {
            var refused = await AccessTokenHelper.GetAsync("http://127.0.0.1:" + TokenServiceFixture.FreePort(), "media-client", "media-secret", "media");
            var notFound = await AccessTokenHelper.GetAsync(_server + "/missing", "media-client", "media-secret", "media");
            var noUser = await AccessTokenHelper.GetTokenAsync(new AccessTokenOptions
            {
                RequestOnBehalfOfUser = true, ServerAddress = _server, ClientId = "media-client", ClientSecret = "media-secret", Scope = "media"
            });

            Assert.Equal(AccessTokenResultType.Error_Network, refused.Result);
            Assert.Equal(AccessTokenResultType.Error_Network, notFound.Result);
            Assert.Equal("NotFound: Not Found", notFound.Error.Message);
            Assert.Equal(AccessTokenResultType.Error, noUser.Result);
            Assert.Equal("User", Assert.IsType<ArgumentNullException>(noUser.Error).ParamName);
            Assert.Equal(AccessTokenResultType.Error, (await AccessTokenHelper.GetTokenAsync(null)).Result);
        }

        [Fact]
        public async Task IssuedTokensValidateAndTamperedTokensDoNot()
        {
            var token = (await AccessTokenHelper.GetOnBehalfOfUserAsync(_server, "media-client", "media-secret", "media", "alice", "wonderland")).Token;
            var tampered = token.Substring(0, token.Length - 4) + (token.EndsWith("AAAA") ? "BBBB" : "AAAA");

            Assert.True((await AccessTokenHelper.ValidateTokenAsync(_server, token)).Success);
            var refused = await AccessTokenHelper.ValidateTokenAsync(_server, tampered);
            Assert.False(refused.Success);
            Assert.Contains("Signature validation failed", refused.ErrroMessage);
            var unreachable = "http://127.0.0.1:" + TokenServiceFixture.FreePort();
            Assert.False((await AccessTokenHelper.ValidateTokenAsync(unreachable, token)).Success);
            Assert.False((await AccessTokenHelper.ValidateTokenAsync(unreachable, token)).Success);
            Assert.Equal("ServerAddress is empty", (await AccessTokenHelper.ValidateTokenAsync("", token)).ErrroMessage);
            Assert.Equal("Token is empty", (await AccessTokenHelper.ValidateTokenAsync(_server, null)).ErrroMessage);
        }

        [Fact]
        public async Task TokensOfTwoServersValidatedAtOnceEachValidateAgainstTheirOwnServer()
        {
            using (var other = new TokenServiceFixture())
            {
                var servers = new[] { _server, other.ServerAddress };
                var tokens = await Task.WhenAll(servers.Select(async server => (await AccessTokenHelper.GetAsync(server, "media-client", "media-secret", "media")).Token));

                for (var round = 0; round < 5; round++)
                {
                    var results = await Task.WhenAll(Enumerable.Range(0, 10).Select(i => AccessTokenHelper.ValidateTokenAsync(servers[i % 2], tokens[i % 2])));
                    // The last of them named the second server; a call for it alone reads what they left cached.
                    var after = await AccessTokenHelper.ValidateTokenAsync(servers[1], tokens[1]);

                    Assert.All(results.Concat(new[] { after }), result => Assert.True(result.Success, result.ErrroMessage));
                }
            }
        }
    }
}
