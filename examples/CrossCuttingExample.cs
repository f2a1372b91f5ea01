using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Newtonsoft.Json;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting.Configuration;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting.Identity;

namespace Examples
{
    /// <summary>
    /// SymeLor.Lorrevex.FederatedAuthentication.CrossCutting: prints the federatedAuthentication section of App.config, reads a password without
    /// echoing it and reads claims from JSON.
    /// </summary>
    internal static class CrossCuttingExample
    {
        public static void Run()
        {
            var section = FederatedAuthenticationConfigSection.GetSection();
            Console.WriteLine($"Server: {section.ServerAddress}");
            var identity = section.IdentityClient;
            Console.WriteLine($"Identity client {identity.Name} ({identity.Type}), scopes: {string.Join(" ", identity.RequiredScopes.Select(s => s.Name))}, claims: {Claims(identity.RequiredClaims)}");
            foreach (var user in identity.DebugUsers)
            {
                Console.WriteLine($"  debug user {user.UserName}, claims: {Claims(user.Claims)}");
            }
            var resource = section.ResourceClient;
            Console.WriteLine($"Resource client {resource.Name} ({resource.Type}), scopes: {string.Join(" ", resource.RequiredScopes.Select(s => s.Name))}");

            using (new ConsoleOutput(ConsoleColor.Cyan))
            {
                Console.Write("Password: ");
            }
            // The password is never printed, only its length.
            var password = ConsoleInput.ReadPassword();
            using (new ConsoleOutput(ConsoleColor.Green))
            {
                Console.WriteLine($"Password length: {password.Length}");
            }

            // The JSON gives only Type and Value for each claim. ClientsJsonResolver is passed in
            // to build Claim objects from them.
            var claims = JsonConvert.DeserializeObject<List<Claim>>(
                "[{\"Type\":\"System\",\"Value\":\"Media\"},{\"Type\":\"EpmUserId\",\"Value\":\"17\"}]",
                new JsonSerializerSettings { ContractResolver = new ClientsJsonResolver() });
            // Prints "System=Media, EpmUserId=17".
            Console.WriteLine($"Claims from JSON: {string.Join(", ", claims.Select(c => c.Type + "=" + c.Value))}");
        }

        /// <summary>
        /// Formats claims as comma-separated "Type=Value" pairs.
        /// </summary>
        private static string Claims(IEnumerable<ClaimConfigElement> claims)
        {
            return string.Join(", ", claims.Select(c => c.Type + "=" + c.Value));
        }
    }
}
