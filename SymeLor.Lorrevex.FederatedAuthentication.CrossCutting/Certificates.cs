/*
 * Makes the whole process accept any server TLS certificate: AcceptUntrustedCertificates adds a
 * global validation callback that returns true whatever chain or policy errors were found.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting
{
  public static class Certificates
  {
    public static void AcceptUntrustedCertificates()
    {
      ServicePointManager.ServerCertificateValidationCallback += ValidateAllCertificates;
    }

    private static bool ValidateAllCertificates(object sender, X509Certificate certificate,
        X509Chain chain, SslPolicyErrors errors)
    {
      return true;
    }
  }
}
