/*
 * Carries a token request's outcome. Success sets Token, network and general failures set Error,
 * and the three OAuth error kinds set neither.
 */
using System;

namespace SymeLor.Lorrevex.FederatedAuthentication.Client
{
    public enum AccessTokenResultType
    {
        Success,
        Error_Network,
        Error_InvalidClient,
        Error_InvalidScope,
        Error_InvalidGrant,
        Error
    }

    public class AccessTokenResult
    {
        public string Token { get; set; }
        public AccessTokenResultType Result { get; set; }
        public Exception Error { get; set; }
    }
}
