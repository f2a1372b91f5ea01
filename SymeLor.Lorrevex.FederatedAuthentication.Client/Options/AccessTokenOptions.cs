/*
 * Holds the settings for one token request, and Validate checks them before use. Validate checks
 * ServerAddress, ClientId, ClientSecret and Scope in that order, then checks User and Password
 * only for a request made on behalf of a user. The first field that is null or empty throws
 * ArgumentNullException carrying that field's name.
 */
using System;

namespace SymeLor.Lorrevex.FederatedAuthentication.Client.Options
{
    public class AccessTokenOptions
    {
        public bool RequestOnBehalfOfUser { get; set; }

        public string ServerAddress { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }

        public string User { get; set; }
        public string Password { get; set; }
        public string Scope { get; set; }

        public void Validate()
        {
            if (string.IsNullOrEmpty(ServerAddress))
            {
                throw new ArgumentNullException(nameof(ServerAddress));
            }

            if (string.IsNullOrEmpty(ClientId))
            {
                throw new ArgumentNullException(nameof(ClientId));
            }

            if (string.IsNullOrEmpty(ClientSecret))
            {
                throw new ArgumentNullException(nameof(ClientSecret));
            }

            if (string.IsNullOrEmpty(Scope))
            {
                throw new ArgumentNullException(nameof(Scope));
            }

            // A client-credentials request ignores User and Password, so they may be left empty.
            if (RequestOnBehalfOfUser)
            {
                if (string.IsNullOrEmpty(User))
                {
                    throw new ArgumentNullException(nameof(User));
                }
                if (string.IsNullOrEmpty(Password))
                {
                    throw new ArgumentNullException(nameof(Password));
                }
            }
        }
    }
}
