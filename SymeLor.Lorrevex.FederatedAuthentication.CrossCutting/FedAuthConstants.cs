/*
 * Shared string constants: the EPM connection-string and app-setting names that
 * ConfigurationHelper reads, claim types and values for the EPM user id and system rights, a role
 * name, and a DeletedEmail prefix and suffix pair.
 */
namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting
{
  public static class FedAuthConstants
  {
    // EPM Connection identifiers
    public const string EpmConnectionStringName = "EpmConnection";
    public const string EpmConnectionEnabledName = "EpmConnectionEnabled";

    // Claim types and values
    public const string ClaimTypeEpmUserId = "EpmUserId";
    public const string ClaimTypeSystem = "System";

    public const string ClaimValueClaimAdministration = "ClaimAdministration";
    public const string ClaimValueUserAdministration = "UserAdministration";

    // STS roles
    public const string RoleValueFedAuthAdministration = "Fed Auth Administration";


    public const string DeletedEmailPrefix = "DeletedEmail";
    public const string DeletedEmailSuffix = "@company.example";
  }
}
