/*
 * Reports whether a token passed validation. On failure the message is always set, and a null or
 * empty message becomes "Unknown error". On success it stays null.
 */
namespace SymeLor.Lorrevex.FederatedAuthentication.Client
{
    public class ValidateTokenResult
    {
        public bool Success { get; set; }
        public string ErrroMessage { get; set; }

        public ValidateTokenResult(bool success, string errorMessage = null)
        {
            Success = success;

            if (!success)
            {
                ErrroMessage = string.IsNullOrEmpty(errorMessage) ? "Unknown error" : errorMessage;
            }
        }
    }
}
