// Stand-in for TokenClient of the IdentityModel client package (namespace IdentityModel.Client),
// which no registry serves in the version the federated-authentication client is written against.
// Posts the OAuth token request form to the token endpoint it was given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace IdentityModel.Client
{
    public class TokenClient
    {
        private readonly string _address;
        private readonly string _clientId;
        private readonly string _clientSecret;

        public TokenClient(string address, string clientId, string clientSecret)
        {
            _address = address;
            _clientId = clientId;
            _clientSecret = clientSecret;
        }

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);

        public Task<TokenResponse> RequestClientCredentialsAsync(string scope = null)
        {
            return RequestAsync(new Dictionary<string, string> { ["grant_type"] = "client_credentials", ["scope"] = scope });
        }

        public Task<TokenResponse> RequestResourceOwnerPasswordAsync(string userName, string password, string scope = null)
        {
            return RequestAsync(new Dictionary<string, string>
            {
                ["grant_type"] = "password",
                ["username"] = userName,
                ["password"] = password,
                ["scope"] = scope
            });
        }

        private async Task<TokenResponse> RequestAsync(Dictionary<string, string> form)
        {
            form["client_id"] = _clientId;
            form["client_secret"] = _clientSecret;
            using (var client = new HttpClient { Timeout = Timeout })
            using (var response = await client.PostAsync(_address, new FormUrlEncodedContent(form.Where(field => field.Value != null))))
            {
                // A 400 carries the OAuth error body; any other failure is an HTTP error.
                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new TokenResponse(await response.Content.ReadAsStringAsync());
                }

                return new TokenResponse(response.StatusCode, response.ReasonPhrase);
            }
        }
    }
}
