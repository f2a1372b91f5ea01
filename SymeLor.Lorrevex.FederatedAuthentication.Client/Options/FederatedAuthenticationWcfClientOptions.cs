/*
 * Pairs a WCF service address with the token settings used to call it. Validate rejects a missing
 * address or missing options first, then delegates to the token options' own checks.
 */
using System;

namespace SymeLor.Lorrevex.FederatedAuthentication.Client.Options
{
    public class FederatedAuthenticationWcfClientOptions
    {
        public string ServiceAddress { get; set; }
        public AccessTokenOptions TokenOptions { get; set; }

        public void Validate()
        {
            if (string.IsNullOrEmpty(ServiceAddress))
            {
                throw new ArgumentNullException(nameof(ServiceAddress));
            }

            if (TokenOptions == null)
            {
                throw new ArgumentNullException(nameof(TokenOptions));
            }

            TokenOptions.Validate();
        }
    }
}
