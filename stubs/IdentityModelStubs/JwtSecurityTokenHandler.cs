// Stand-in for JwtSecurityTokenHandler and TokenValidationParameters of the JWT package in the
// version the federated-authentication client is written against (namespace
// System.IdentityModel.Tokens), which no registry serves. Validation is handed on to the served
// System.IdentityModel.Tokens.Jwt.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Claims;
using JwtPackage = System.IdentityModel.Tokens.Jwt;
using TokensPackage = Microsoft.IdentityModel.Tokens;

namespace System.IdentityModel.Tokens
{
    public class TokenValidationParameters
    {
        public string ValidAudience { get; set; }

        public string ValidIssuer { get; set; }

        public SecurityToken IssuerSigningToken { get; set; }

        public string RoleClaimType { get; set; }

        public string NameClaimType { get; set; }

        public TimeSpan ClockSkew { get; set; }
    }

    public class JwtSecurityTokenHandler
    {
        public static IDictionary<string, string> InboundClaimTypeMap
        {
            get { return JwtPackage.JwtSecurityTokenHandler.DefaultInboundClaimTypeMap; }
            set { JwtPackage.JwtSecurityTokenHandler.DefaultInboundClaimTypeMap = value; }
        }

        public ClaimsPrincipal ValidateToken(string securityToken, TokenValidationParameters validationParameters, out SecurityToken validatedToken)
        {
            var parameters = new TokensPackage.TokenValidationParameters
            {
                ValidAudience = validationParameters.ValidAudience,
                ValidIssuer = validationParameters.ValidIssuer,
                IssuerSigningKey = new TokensPackage.X509SecurityKey(((X509SecurityToken)validationParameters.IssuerSigningToken).Certificate),
                RoleClaimType = validationParameters.RoleClaimType,
                NameClaimType = validationParameters.NameClaimType,
                ClockSkew = validationParameters.ClockSkew
            };
            var principal = new JwtPackage.JwtSecurityTokenHandler().ValidateToken(securityToken, parameters, out var token);
            validatedToken = new ValidatedJwt(token);
            return principal;
        }

        /// <summary>
        /// The validated token as the framework's SecurityToken.
        /// </summary>
        private class ValidatedJwt : SecurityToken
        {
            private readonly TokensPackage.SecurityToken _token;

            public ValidatedJwt(TokensPackage.SecurityToken token)
            {
                _token = token;
            }

            public override string Id => _token.Id;

            public override ReadOnlyCollection<SecurityKey> SecurityKeys => new ReadOnlyCollection<SecurityKey>(new SecurityKey[0]);

            public override DateTime ValidFrom => _token.ValidFrom;

            public override DateTime ValidTo => _token.ValidTo;
        }
    }
}
