/*
 * Builds a WCF channel whose calls carry an OAuth access token wrapped in a SAML 2.0 assertion.
 * CreateFederatedServiceChannel validates the options, then blocks on
 * AccessTokenHelper.GetTokenAsync to get a token. It wraps the JWT with WrapJwt into a
 * GenericXmlSecurityToken and creates the channel from a WS2007 federation binding that uses
 * transport security and bearer keys. A new token is requested for each channel created.
 */
using SymeLor.Lorrevex.FederatedAuthentication.Client.Options;
using log4net;
using IdentityModel.Extensions;
using LogComponentsV2.Log4net;
using System;
using System.IdentityModel.Policy;
using System.IdentityModel.Tokens;
using System.Security.Claims;
using System.ServiceModel;
using System.ServiceModel.Description;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting;
using System.ServiceModel.Channels;
using System.Xml.Linq;

namespace SymeLor.Lorrevex.FederatedAuthentication.Client
{
    public static class WcfClientHelper
    {
        private static readonly ILog Logger = LogHelper.GetCurrentClassLogger();

        public static TChannel CreateFederatedServiceChannel<TChannel>(FederatedAuthenticationWcfClientOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            
            options.Validate();

            // Get token
            var accessToken = AccessTokenHelper.GetTokenAsync(options.TokenOptions).Result;

            // Any result other than Success throws here. For the invalid scope, client and grant
            // cases Error is null, so the message ends right after the colon.
            if (accessToken.Result != AccessTokenResultType.Success)
            {
                var msg = $"Failed to get token: {accessToken.Error}";
                Logger.Info(msg);
                throw new System.Exception(msg);
            }

            Logger.Info("Fed auth token get success:");

            var federationToken = WrapJwt(accessToken.Token);

            Logger.Info("Token wrapped.");

            // define federated security binding
            var wsFederationHttpBinding = new WS2007FederationHttpBinding(WSFederationHttpSecurityMode.TransportWithMessageCredential)
            {
                HostNameComparisonMode = HostNameComparisonMode.WeakWildcard,
                Security = { Message = { EstablishSecurityContext = false, IssuedKeyType = SecurityKeyType.BearerKey,}},
                MaxReceivedMessageSize = 655360000,
                ReaderQuotas =
                {
                    MaxDepth = 32,
                    MaxStringContentLength = int.MaxValue,
                    MaxArrayLength = int.MaxValue,
                    MaxBytesPerRead = int.MaxValue,
                    MaxNameTableCharCount = int.MaxValue
                }
            };

            var address = new EndpointAddress(options.ServiceAddress);
            // The factory is not cached, so each call builds a fresh binding and factory for a
            // single channel.
            var channelFactory = new System.ServiceModel.ChannelFactory<TChannel>(wsFederationHttpBinding, address);

            return CreateChannelWithIssuedToken(channelFactory, federationToken);
        }

        /// <summary>
        /// Kept apart so that a runtime without this method (Mono) fails only here, after the token
        /// has been requested.
        /// </summary>
        private static TChannel CreateChannelWithIssuedToken<TChannel>(ChannelFactory<TChannel> channelFactory, SecurityToken token)
        {
            return channelFactory.CreateChannelWithIssuedToken(token);
        }

        public static void AcceptUntrustedCertificates()
        {
            Certificates.AcceptUntrustedCertificates();
        }

        /// <summary>
        /// The JWT travels as the value of one claim named jwt inside a SAML 2.0 assertion issued
        /// as urn:wrappedjwt. The descriptor carries no signing credentials.
        /// </summary>
        private static GenericXmlSecurityToken WrapJwt(string jwt)
        {
            const string issuer = "urn:wrappedjwt";
            const string wrapped = "jwt";
            const string tokenTypeAssertion ="urn:oasis:names:tc:SAML:2.0:assertion";

            var identity = new ClaimsIdentity("saml");
            identity.AddClaim(new Claim(wrapped, jwt));
            
            var descriptor = new SecurityTokenDescriptor
            {
                TokenType = tokenTypeAssertion,
                TokenIssuerName = issuer,
                Subject = identity,
            };

            var handler = new System.IdentityModel.Tokens.Saml2SecurityTokenHandler();
            var token = handler.CreateToken(descriptor);

            // The assertion is serialized to XML and parsed again, so it can be passed on as an
            // XmlElement.
            var xml = IdentityModel.Extensions.SecurityTokensExtensions.ToTokenXmlString(token);

            // The wrapper declares itself valid from now until one hour ahead, in local time,
            // regardless of the JWT's own expiry. No proof token, references or authorization
            // policies are attached.
            return new GenericXmlSecurityToken(XElement.Parse(xml).ToXmlElement(), null, DateTime.Now, DateTime.Now.AddHours(1), null, null, null);
        }
    }
}
