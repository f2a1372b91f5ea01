/*
 * Maps the federatedAuthentication section of app.config or web.config onto typed
 * System.Configuration objects. FederatedAuthenticationConfigSection.GetSection reads the section,
 * which holds a required serverAddress plus optional identityClient and resourceClient elements.
 * Each client carries name, type, secret, debug and enabled attributes and nested lists of
 * required scopes and claims, and the identity client may also list debug users with their own
 * claims. The collection classes subclass ConfigurationElementCollection: each names its child
 * tag, creates empty elements for the parser, picks a key per element and adds typed enumeration
 * over the base non-generic enumerator.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting.Configuration
{
  /// <summary>
  /// Collection of debugUser entries told apart by userName alone, so two entries with the same
  /// userName cannot both be kept.
  /// </summary>
  public class DebugUsersConfigCollection : ConfigurationElementCollection, IEnumerable<DebugUserConfigElement>
  {
    public DebugUsersConfigCollection()
    {
      // The base collection's child tag defaults to add; setting AddElementName here makes it read
      // debugUser elements instead.
      AddElementName = "debugUser";
    }

    /// <summary>
    /// Called by the base collection for each child element it parses, giving it an empty element
    /// to fill from that element's attributes.
    /// </summary>
    protected override ConfigurationElement CreateNewElement()
    {
      return new DebugUserConfigElement();
    }
    protected override object GetElementKey(ConfigurationElement element)
    {
      // The key returned here is what the base class compares to find a repeated entry.
      return ((DebugUserConfigElement)element).UserName;
    }

    /// <summary>
    /// The new keyword hides the base non-generic enumerator and implements
    /// IEnumerable&lt;DebugUserConfigElement&gt;. The cast to the non-generic IEnumerable calls the
    /// base enumerator, so the loop does not recurse into this method, and each item is then cast
    /// to the element type.
    /// </summary>
    public new IEnumerator<DebugUserConfigElement> GetEnumerator()
    {
      foreach (var item in (System.Collections.IEnumerable)this)
      {
        yield return (DebugUserConfigElement)item;
      }
    }
  }
  /// <summary>
  /// One debugUser entry. userName and password are required attributes, so an entry missing either
  /// fails when the section is loaded, while claims is an optional nested collection of claim
  /// elements.
  /// </summary>
  public class DebugUserConfigElement : ConfigurationElement
  {
    public const string UserNameElementName = "userName";
    public const string PasswordElementName = "password";
    public const string ClaimsElementName = "claims";

    [ConfigurationProperty(UserNameElementName, IsRequired = true)]
    public string UserName
    {
      get { return (string)this[UserNameElementName]; }
    }
    [ConfigurationProperty(PasswordElementName, IsRequired = true)]
    public string Password
    {
      get { return (string)this[PasswordElementName]; }
    }
    [ConfigurationProperty(ClaimsElementName, IsRequired = false, DefaultValue = null)]
    public ClaimsConfigCollection Claims
    {
      get { return (ClaimsConfigCollection)this[ClaimsElementName]; }
    }
  }
  /// <summary>
  /// Settings of the identity client: name and type are required, secret is optional, debug
  /// defaults to false and enabled to true, and optional nested lists hold required scopes,
  /// required claims and debug users.
  /// </summary>
  public class IdentityClientConfigElement : ConfigurationElement
  {
    public const string EnabledElementName = "enabled";
    public const string NameElementName = "name";
    public const string RequiredScopesElementName = "requiredScopes";
    public const string RequiredClaimsElementName = "requiredClaims";
    public const string ClientSecretElementName = "secret";
    public const string DebugElementName = "debug";
    public const string TypeElementName = "type";
    public const string DebugUsersElementName = "debugUsers";

    [ConfigurationProperty(NameElementName, IsRequired = true)]
    public string Name
    {
      get { return (string)this[NameElementName]; }
    }
    [ConfigurationProperty(DebugElementName, IsRequired = false, DefaultValue = false)]
    public bool Debug
    {
      get { return (bool)this[DebugElementName]; }
    }
    [ConfigurationProperty(EnabledElementName, IsRequired = false, DefaultValue = true)]
    public bool Enabled
    {
      get { return (bool)this[EnabledElementName]; }
    }
    [ConfigurationProperty(ClientSecretElementName, IsRequired = false)]
    public string Secret
    {
      get { return (string)this[ClientSecretElementName]; }
    }
    [ConfigurationProperty(TypeElementName, IsRequired = true)]
    public string Type
    {
      get { return (string)this[TypeElementName]; }
    }
    [ConfigurationProperty(RequiredScopesElementName, IsRequired = false, DefaultValue = null)]
    public RequiredScopesConfigCollection RequiredScopes
    {
      get { return (RequiredScopesConfigCollection)this[RequiredScopesElementName]; }
    }
    [ConfigurationProperty(RequiredClaimsElementName, IsRequired = false, DefaultValue = null)]
    public ClaimsConfigCollection RequiredClaims
    {
      get { return (ClaimsConfigCollection)this[RequiredClaimsElementName]; }
    }
    [ConfigurationProperty(DebugUsersElementName, IsRequired = false, DefaultValue = null)]
    public DebugUsersConfigCollection DebugUsers
    {
      get { return (DebugUsersConfigCollection)this[DebugUsersElementName]; }
    }
  }
  /// <summary>
  /// Has the same attributes as IdentityClientConfigElement, but there are no debug users and
  /// secret is required, so a resourceClient element without a secret attribute fails when the
  /// section is loaded.
  /// </summary>
  public class ResourceClientConfigElement : ConfigurationElement
  {
    public const string EnabledElementName = "enabled";
    public const string NameElementName = "name";
    public const string RequiredScopesElementName = "requiredScopes";
    public const string RequiredClaimsElementName = "requiredClaims";
    public const string ClientSecretElementName = "secret";
    public const string DebugElementName = "debug";
    public const string TypeElementName = "type";

    [ConfigurationProperty(NameElementName, IsRequired = true)]
    public string Name
    {
      get { return (string)this[NameElementName]; }
    }
    [ConfigurationProperty(DebugElementName, IsRequired = false, DefaultValue = false)]
    public bool Debug
    {
      get { return (bool)this[DebugElementName]; }
    }
    [ConfigurationProperty(EnabledElementName, IsRequired = false, DefaultValue = true)]
    public bool Enabled
    {
      get { return (bool)this[EnabledElementName]; }
    }
    [ConfigurationProperty(ClientSecretElementName, IsRequired = true)]
    public string Secret
    {
      get { return (string)this[ClientSecretElementName]; }
    }
    [ConfigurationProperty(TypeElementName, IsRequired = true)]
    public string Type
    {
      get { return (string)this[TypeElementName]; }
    }
    [ConfigurationProperty(RequiredScopesElementName, IsRequired = false, DefaultValue = null)]
    public RequiredScopesConfigCollection RequiredScopes
    {
      get { return (RequiredScopesConfigCollection)this[RequiredScopesElementName]; }
    }
    [ConfigurationProperty(RequiredClaimsElementName, IsRequired = false, DefaultValue = null)]
    public ClaimsConfigCollection RequiredClaims
    {
      get { return (ClaimsConfigCollection)this[RequiredClaimsElementName]; }
    }
  }

  /// <summary>
  /// One claim, given as required type and value attributes; ClaimsConfigCollection keys it by
  /// both.
  /// </summary>
  public class ClaimConfigElement : ConfigurationElement
  {
    public const string TypeElementName = "type";
    public const string ValueElementName = "value";

    [ConfigurationProperty(TypeElementName, IsRequired = true)]
    public string Type
    {
      get { return (string)this[TypeElementName]; }
    }
    [ConfigurationProperty(ValueElementName, IsRequired = true)]
    public string Value
    {
      get { return (string)this[ValueElementName]; }
    }
  }

  public class FederatedAuthenticationConfigSection : ConfigurationSection
  {
    public const string SectionName = "federatedAuthentication";
    public const string ServerAddressElementName = "serverAddress";
    public const string IdentityClientElementName = "identityClient";
    public const string ResourceClientElementName = "resourceClient";

    [ConfigurationProperty(ServerAddressElementName, IsRequired = true)]
    public string ServerAddress
    {
      get { return (string)this[ServerAddressElementName]; }
    }

    [ConfigurationProperty(IdentityClientElementName, IsRequired = false, DefaultValue = null)]
    public IdentityClientConfigElement IdentityClient
    {
      get { return (IdentityClientConfigElement)this[IdentityClientElementName]; }
    }
    [ConfigurationProperty(ResourceClientElementName, IsRequired = false, DefaultValue = null)]
    public ResourceClientConfigElement ResourceClient
    {
      get { return (ResourceClientConfigElement)this[ResourceClientElementName]; }
    }

    /// <summary>
    /// Returns null in two cases. One is when no federatedAuthentication section is registered, so
    /// ConfigurationManager.GetSection yields null. The other is when the section is declared but
    /// the element is absent from the file, so ElementInformation.IsPresent is false. Callers
    /// therefore need only one null check before reading ServerAddress or the clients.
    /// </summary>
    public static FederatedAuthenticationConfigSection GetSection()
    {
      var section = (FederatedAuthenticationConfigSection)ConfigurationManager.GetSection(SectionName);
      if (section != null && section.ElementInformation.IsPresent)
      {
        return section;
      }
      else
      {
        return null;
      }
    }
  }

  public class ClaimsConfigCollection : ConfigurationElementCollection, IEnumerable<ClaimConfigElement>
  {
    public ClaimsConfigCollection()
    {
      AddElementName = "claim";
    }

    protected override ConfigurationElement CreateNewElement()
    {
      return new ClaimConfigElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
      var claim = ((ClaimConfigElement)element);
      // The key joins type and value with a colon, so type "role" with value "admin" gives
      // "role:admin". One type may appear with several values, but an exact repeat of a type and
      // value pair shares its key with the first.
      return claim.Type + ":" + claim.Value;
    }

    public new IEnumerator<ClaimConfigElement> GetEnumerator()
    {
      foreach (var item in (System.Collections.IEnumerable)this)
      {
        yield return (ClaimConfigElement)item;
      }
    }
  }

  /// <summary>
  /// List of scope elements keyed by name; GetElementKey and the IsKey flag on
  /// ScopeConfigElement.Name both use that attribute.
  /// </summary>
  public class RequiredScopesConfigCollection : ConfigurationElementCollection, IEnumerable<ScopeConfigElement>
  {
    public RequiredScopesConfigCollection()
    {
      AddElementName = "scope";
    }

    protected override ConfigurationElement CreateNewElement()
    {
      return new ScopeConfigElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
      return ((ScopeConfigElement)element).Name;
    }

    public new IEnumerator<ScopeConfigElement> GetEnumerator()
    {
      foreach (var item in (System.Collections.IEnumerable)this)
      {
        yield return (ScopeConfigElement)item;
      }
    }
  }

  public class ScopeConfigElement : ConfigurationElement
  {
    public const string NameElementName = "name";

    [ConfigurationProperty(NameElementName, IsRequired = true, IsKey = true)]
    public string Name
    {
      get { return (string)this[NameElementName]; }
    }
  }
}
