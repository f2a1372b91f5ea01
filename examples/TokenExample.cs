using System;
using SymeLor.Lorrevex.FederatedAuthentication.Client;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting;

namespace Examples
{
    /// <summary>
    /// SymeLor.Lorrevex.FederatedAuthentication.Client: asks the token service for an access token, for the client or on behalf of a user, and
    /// validates it against the service's discovery document.
    /// </summary>
    internal static class TokenExample
    {
        public static int Run(string[] args)
        {
            if (args.Length != 5 && args.Length != 7)
            {
                Console.WriteLine("usage: Examples.exe token SERVER CLIENT_ID SECRET SCOPE [USER PASSWORD]");
                return 1;
            }

            var result = args.Length == 7
                ? TaskHelper.Sync(() => AccessTokenHelper.GetOnBehalfOfUserAsync(args[1], args[2], args[3], args[4], args[5], args[6]))
                : TaskHelper.Sync(() => AccessTokenHelper.GetAsync(args[1], args[2], args[3], args[4]));
            Console.WriteLine($"Result: {result.Result}");
            if (result.Result != AccessTokenResultType.Success)
            {
                Console.WriteLine($"Error: {result.Error?.Message}");
                return 2;
            }

            Console.WriteLine($"Token: {result.Token}");
            var validation = TaskHelper.Sync(() => AccessTokenHelper.ValidateTokenAsync(args[1], result.Token));
            Console.WriteLine(validation.Success ? "Token is valid" : $"Token is not valid: {validation.ErrroMessage}");
            return validation.Success ? 0 : 3;
        }
    }
}
