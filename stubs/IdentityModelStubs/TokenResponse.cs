// Stand-in for TokenResponse of the IdentityModel client package (namespace IdentityModel.Client),
// which no registry serves in the version the federated-authentication client is written against:
// the token endpoint's answer.
using System.Net;
using Newtonsoft.Json.Linq;

namespace IdentityModel.Client
{
    public class TokenResponse
    {
        private readonly JObject _json;

        public TokenResponse(string raw)
        {
            _json = JObject.Parse(raw);
        }

        public TokenResponse(HttpStatusCode statusCode, string reason)
        {
            IsHttpError = true;
            HttpErrorStatusCode = statusCode;
            HttpErrorReason = reason;
        }

        public string AccessToken => (string)_json?["access_token"];

        public string Error => (string)_json?["error"];

        public bool IsError => IsHttpError || Error != null;

        public bool IsHttpError { get; }

        public HttpStatusCode HttpErrorStatusCode { get; }

        public string HttpErrorReason { get; }
    }
}
