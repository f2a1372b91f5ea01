/*
 * String helpers for paths and identifiers: EnsureTrailingSlash turns "a/b" into "a/b/",
 * EnsureNoLeadingSlash strips one slash, so "//x" becomes "/x", and OnlyLettersOrDigits passes
 * null through.
 */
using System.Linq;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting
{
  public static class StringExtensions
  {
    public static string EnsureTrailingSlash(this string input)
    {
      return input.EndsWith("/") ? input : ($"{input}/");
    }

    public static string EnsureNoLeadingSlash(this string input)
    {
      return input.StartsWith("/") ? input.Substring(1) : input;
    }

    public static string OnlyLettersOrDigits(this string input)
    {
      return input == null ? null :  new string(input.ToCharArray().Where(c => char.IsLetterOrDigit(c)).ToArray());
    }
  }
}
