/*
 * Requests OAuth access tokens from an identity server and checks JWTs against the signing
 * certificate that server publishes. The four public shortcuts each pack their arguments into
 * AccessTokenOptions and pass them to GetTokenAsync. GetTokenAsync picks either the password grant
 * or the client-credentials grant, and turns every outcome, including thrown exceptions, into an
 * AccessTokenResult. ValidateTokenAsync keeps one static server address and its
 * TokenValidationParameters. It rebuilds them from the server's discovery document when the
 * address changes or the last fetch failed. A semaphore runs validations one at a time, so the two
 * fields are always read and written together.
 */
using IdentityModel.Client;
using IdentityModel.Extensions;
using log4net;
using Microsoft.IdentityModel.Protocols;
using System;
using System.Collections.Generic;
using System.IdentityModel.Configuration;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using SymeLor.Lorrevex.FederatedAuthentication.Client.Options;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting;
using LogComponentsV2.Log4net;

namespace SymeLor.Lorrevex.FederatedAuthentication.Client
{
    public class AccessTokenHelper
    {
        /// <summary>
        /// These short JWT claim names become the role and name claim types during validation. They
        /// match the incoming token only because the inbound claim map is emptied before parsing.
        /// </summary>
        private const string ClaimTypeRole = "role";
        private const string ClaimTypeUserName = "preferred_username";

        private static readonly ILog Logger = LogHelper.GetCurrentClassLogger();

        /// <summary>
        /// Holds the parameters for _tokenValidationServer. It is null until the first successful
        /// discovery fetch, and it is set back to null before every refetch.
        /// </summary>
        private static TokenValidationParameters _tokenValidationParameters = null;
        /// <summary>
        /// Stores the server address after EnsureTrailingSlash. It is compared case-insensitively
        /// with the caller's address to decide whether the cached parameters still apply.
        /// </summary>
        private static string _tokenValidationServer = null;
        // Held while the server and its parameters are checked, fetched and used, so they stay a pair.
        private static readonly SemaphoreSlim _tokenValidationLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Get access token for client on behalf of user
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <param name="scopes"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static async Task<AccessTokenResult> GetOnBehalfOfUserAsync(string serverAddress, string clientId,
            string clientSecret, IEnumerable<string> scopes, string user, string password)
        {
            // The scopes are joined with single spaces, so openid and api become "openid api". An
            // empty sequence gives an empty string, which Validate rejects and which comes back as
            // an Error result. A null sequence makes string.Join throw here, so the caller gets a
            // faulted task instead of a result.
            return await GetTokenAsync(new AccessTokenOptions
                {
                    RequestOnBehalfOfUser = true,
                    ServerAddress = serverAddress,
                    ClientId = clientId,
                    ClientSecret = clientSecret,
                    Scope = string.Join(" ", scopes),
                    User = user,
                    Password = password
                });
        }

        /// <summary>
        /// Get access token for client on behalf of user
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <param name="scope"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static async Task<AccessTokenResult> GetOnBehalfOfUserAsync(string serverAddress, string clientId,
            string clientSecret, string scope, string user, string password)
        {
            return await GetTokenAsync(new AccessTokenOptions
                {
                    RequestOnBehalfOfUser = true,
                    ServerAddress = serverAddress,
                    ClientId = clientId,
                    ClientSecret = clientSecret,
                    Scope = scope,
                    User = user,
                    Password = password
                });
        }

        /// <summary>
        /// Get access token for client
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <param name="scopes"></param>
        /// <returns></returns>
        public static async Task<AccessTokenResult> GetAsync(string serverAddress, string clientId,
            string clientSecret, IEnumerable<string> scopes)
        {
            return await GetTokenAsync(new AccessTokenOptions
            {
                RequestOnBehalfOfUser = false,
                ServerAddress = serverAddress,
                ClientId = clientId,
                ClientSecret = clientSecret,
                Scope = string.Join(" ", scopes)
            });
        }

        /// <summary>
        /// Get access token for client
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <param name="scope"> scope separeted by blank space</param>
        /// <returns></returns>
        public static async Task<AccessTokenResult> GetAsync(string serverAddress, string clientId,
            string clientSecret, string scope)
        {
            return await GetTokenAsync(new AccessTokenOptions
            {
                RequestOnBehalfOfUser = false,
                ServerAddress = serverAddress,
                ClientId = clientId,
                ClientSecret = clientSecret,
                Scope = scope
            });
        }

        /// <summary>
        /// Bad input and request failures do not throw from this method. A null or invalid options
        /// object raises ArgumentNullException, the last catch takes it, and it is reported as
        /// Error with the exception attached.
        /// </summary>
        public static async Task<AccessTokenResult> GetTokenAsync(AccessTokenOptions options)
        {
            Logger.Info("Getting token...");

            var result = new AccessTokenResult();

            try
            {
                if (options == null)
                {
                    throw new ArgumentNullException(nameof(options));
                }

                options.Validate();

                // The token endpoint is the server address run through EnsureTrailingSlash with
                // connect/token appended. The request is limited to 30 seconds.
                var tokenClient = new TokenClient(options.ServerAddress.EnsureTrailingSlash() + "connect/token", options.ClientId,
                    options.ClientSecret)
                {
                    Timeout = TimeSpan.FromSeconds(30)
                };

                TokenResponse tokenResponse = null;

                // With a user, the resource-owner password grant sends User and Password. Without
                // one, the client-credentials grant authenticates only the client.
                if (options.RequestOnBehalfOfUser)
                {
                    tokenResponse = await tokenClient.RequestResourceOwnerPasswordAsync(options.User, options.Password, options.Scope);
                }
                else
                {
                    tokenResponse = await tokenClient.RequestClientCredentialsAsync(options.Scope);
                }

                // HTTP failures are checked before protocol errors, so they report Error_Network.
                // The exception message holds the status code and reason, for example "500:
                // Internal Server Error".
                if (tokenResponse.IsHttpError)
                {
                    result.Result = AccessTokenResultType.Error_Network;
                    result.Error = new Exception($"{tokenResponse.HttpErrorStatusCode}: {tokenResponse.HttpErrorReason}");
                    return result;
                }

                // The three known OAuth error codes are matched case-insensitively and return with
                // Error left null, so callers must read Result. Any other code becomes Error, with
                // the code as the exception message.
                if (tokenResponse.IsError)
                {
                    if (string.Equals(tokenResponse.Error,
                                   "invalid_scope", StringComparison.OrdinalIgnoreCase))
                    {
                        result.Result = AccessTokenResultType.Error_InvalidScope;
                        return result;
                    }

                    if (string.Equals(tokenResponse.Error,
                                   "invalid_client", StringComparison.OrdinalIgnoreCase))
                    {
                        result.Result = AccessTokenResultType.Error_InvalidClient;
                        return result;
                    }

                    if (string.Equals(tokenResponse.Error,
                                   "invalid_grant", StringComparison.OrdinalIgnoreCase))
                    {
                        result.Result = AccessTokenResultType.Error_InvalidGrant;
                        return result;
                    }

                    result.Result = AccessTokenResultType.Error;
                    result.Error = new Exception(tokenResponse.Error);

                    return result;
                }

                // Token is set only on this path. Every failure path leaves it null.
                result.Result = AccessTokenResultType.Success;
                result.Token = tokenResponse.AccessToken;
            }
            catch (HttpRequestException ex)
            {
                // HttpRequestException and WebException both count as network failures. Anything
                // else, including the validation exceptions above, falls to the general handler as
                // Error.
                result.Result = AccessTokenResultType.Error_Network;
                result.Error = ex;
            }
            catch (WebException ex)
            {
                result.Result = AccessTokenResultType.Error_Network;
                result.Error = ex;
            }
            catch (Exception ex)
            {
                result.Result = AccessTokenResultType.Error;
                result.Error = ex;
            }

            return result;
        }

        /// <summary>
        /// Reports a result instead of throwing. Empty inputs are rejected before the lock is
        /// taken. After that, any exception, from discovery or from token checks, becomes Success
        /// false with the exception message.
        /// </summary>
        public static async Task<ValidateTokenResult> ValidateTokenAsync(string serverAddress, string token)
        {
            Logger.Info("Validating token...");

            if (string.IsNullOrEmpty(serverAddress))
            {
                return new ValidateTokenResult(success: false, errorMessage: "ServerAddress is empty");
            }

            if (string.IsNullOrEmpty(token))
            {
                return new ValidateTokenResult(success: false, errorMessage: "Token is empty");
            }

            await _tokenValidationLock.WaitAsync();
            try
            {
                // Parameters are rebuilt when none are cached or when the normalized address
                // differs from the cached one. A call for the same server skips discovery
                // entirely.
                if (_tokenValidationParameters == null || !string.Equals(_tokenValidationServer, 
                        serverAddress.EnsureTrailingSlash(), StringComparison.OrdinalIgnoreCase))
                {
                    _tokenValidationServer = serverAddress.EnsureTrailingSlash();
                    // Cleared before the fetch, so a failed discovery leaves it null and the next
                    // call tries again even for the same server.
                    _tokenValidationParameters = null;

                    // Replaces the handler's static inbound claim map with an empty one, so role
                    // and preferred_username keep their short names instead of being mapped to
                    // long claim URIs. Because the map is static, the change applies to every
                    // JwtSecurityTokenHandler in the process.
                    JwtSecurityTokenHandler.InboundClaimTypeMap = new Dictionary<string, string>();

                    // The discovery document is read from the well-known OpenID configuration path
                    // under the normalized server address.
                    var cm = new ConfigurationManager<OpenIdConnectConfiguration>(_tokenValidationServer + ".well-known/openid-configuration");
                    var discoveryResponse = await cm.GetConfigurationAsync();

                    // The signing certificate is the first x5c entry of the first key in the key
                    // set, decoded from base64 into certificate bytes. An empty key set or x5c
                    // list throws, and that is reported as a failed validation.
                    var keyBytes = Convert.FromBase64String(discoveryResponse.JsonWebKeySet.Keys.First().X5c.First());
                    var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(keyBytes);

                    // The expected audience is the issuer with a trailing slash ensured, followed
                    // by "resources". The issuer must equal the discovered value. A clock skew of
                    // one second means a token more than a second past expiry is rejected.
                    _tokenValidationParameters = new TokenValidationParameters
                    {
                        ValidAudience = discoveryResponse.Issuer.EnsureTrailingSlash() + "resources",
                        ValidIssuer = discoveryResponse.Issuer,
                        IssuerSigningToken = new X509SecurityToken(certificate),
                        RoleClaimType = ClaimTypeRole,
                        NameClaimType = ClaimTypeUserName,
                        ClockSkew = TimeSpan.FromSeconds(1)
                    };
                }

                SecurityToken outToken;
                // Throws when any check fails, including signature, issuer, audience or lifetime,
                // and the catch turns that into a failure. The validated token itself is
                // discarded.
                new JwtSecurityTokenHandler().ValidateToken(token, _tokenValidationParameters, out outToken);
                return new ValidateTokenResult(success: true);
            }
            catch (Exception ex)
            {
                Logger.Error("Token validation error", ex);
                return new ValidateTokenResult(success: false, errorMessage: ex.Message);
            }
            finally
            {
                // Runs on every path after WaitAsync, so the lock is always released. The early
                // returns above never took it.
                _tokenValidationLock.Release();
            }
        }
    }
}
