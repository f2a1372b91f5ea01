// Stand-in for ConfigurationManager<T> and OpenIdConnectConfiguration of the OpenID Connect
// protocol package (namespace Microsoft.IdentityModel.Protocols), which no registry serves in the
// version the federated-authentication client is written against. Reads the discovery document at
// its address and the key set it points to; the key set is parsed by the served
// Microsoft.IdentityModel.Tokens.
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;

namespace Microsoft.IdentityModel.Protocols
{
    public class ConfigurationManager<T> where T : class
    {
        private readonly string _metadataAddress;

        public ConfigurationManager(string metadataAddress)
        {
            _metadataAddress = metadataAddress;
        }

        public async Task<T> GetConfigurationAsync()
        {
            using (var client = new HttpClient())
            {
                var document = JObject.Parse(await client.GetStringAsync(_metadataAddress));
                var keySet = await client.GetStringAsync((string)document["jwks_uri"]);
                return (T)(object)new OpenIdConnectConfiguration
                {
                    Issuer = (string)document["issuer"],
                    JsonWebKeySet = new JsonWebKeySet(keySet)
                };
            }
        }
    }

    public class OpenIdConnectConfiguration
    {
        public string Issuer { get; set; }

        public JsonWebKeySet JsonWebKeySet { get; set; }
    }
}
