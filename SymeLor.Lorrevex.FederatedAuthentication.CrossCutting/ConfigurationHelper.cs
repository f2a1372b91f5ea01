using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting
{
  /// <summary>
  /// Use this static class to access your connection strings and app settings.
  /// Settings are defined in web.config or app.config.
  /// This prevents multiple loads of the same settings.
  /// </summary>
  public static class ConfigurationHelper
  {
    #region Default data
    public static string TempFolder
    {
      get
      {
        if (_tempFolder == null)
        {
          _tempFolder = ConfigurationHelper.GetAppSettingsString("TempFolder", System.IO.Path.GetTempPath());
          if (!System.IO.Directory.Exists(_tempFolder))
          {
            System.IO.Directory.CreateDirectory(_tempFolder);
          }
        }
        return _tempFolder;
      }
    }
    #endregion
    #region Connection string
    /// <summary>
    /// Warning: A missing connection string throws an exception.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetConnectionString(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException(nameof(name));
      }
      // Going through HasConnectionString fills the cache, so the indexer below cannot miss.
      if (ConfigurationHelper.HasConnectionString(name))
      {
        return _connectionStrings[name];
      }
      else
      {
        throw new Exception($"Connection string '{name}' doesn't exists.");
      }
    }

    /// <summary>
    /// Caches both hits and misses, so changes to the configuration after the first lookup of a
    /// name are not seen.
    /// </summary>
    public static bool HasConnectionString(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException(nameof(name));
      }

      // Value already known to be missing
      if (_noConnectionStrings.ContainsKey(name))
      {
        return false;
      }
      // Value already loaded
      else if (_connectionStrings.ContainsKey(name))
      {
        return true;
      }

      // Load required value
      if (ConfigurationManager.ConnectionStrings[name] == null)
      {
        _noConnectionStrings[name] = true;
        return false;
      }
      else
      {
        _connectionStrings[name] = ConfigurationManager.ConnectionStrings[name].ConnectionString;
        return true;
      }
    }
    #endregion

    public static bool EpmConnectionEnabled
    {
      get { return ConfigurationHelper.GetAppSettingsValue<bool>(FedAuthConstants.EpmConnectionEnabledName, false); }
    }
    public static string EpmConnectionString
    {
      get { return ConfigurationHelper.HasConnectionString(FedAuthConstants.EpmConnectionStringName) ? ConfigurationHelper.GetConnectionString(FedAuthConstants.EpmConnectionStringName) : null; }
    }

    /// <summary>
    /// Throws when the connection is not enabled or its connection string is absent or empty.
    /// </summary>
    public static string GetEpmConnectionString()
    {
      if (!EpmConnectionEnabled || string.IsNullOrEmpty(EpmConnectionString))
      {
        throw new Exception("Epm connection is not enabled");
      }
      return EpmConnectionString;
    }

    #region App settings
    /// <summary>
    /// Get value as a string, return defaultValue if not there.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static string GetAppSettingsString(string name, string defaultValue)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException(nameof(name));
      }
      if (ConfigurationHelper.HasAppSettingsValue(name))
      {
        return _appSettings[name];
      }
      else
      {
        return defaultValue;
      }
    }

    /// <summary>
    /// Get value as a string, exception if no defined.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetAppSettingsString(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException(nameof(name));
      }
      if (ConfigurationHelper.HasAppSettingsValue(name))
      {
        return _appSettings[name];
      }
      else
      {
        throw new Exception($"App settings with key '{name}' doesn't exists.");
      }
    }

    /// <summary>
    /// Get strongly typed setting with defined defaultValue.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static T GetAppSettingsValue<T>(string name, T defaultValue)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException(nameof(name));
      }
      // ChangeType uses the current culture and throws FormatException for unparsable text, for
      // example "yes" read as bool.
      if (ConfigurationHelper.HasAppSettingsValue(name))
      {
        return (T)System.Convert.ChangeType(_appSettings[name], typeof(T));
      }
      else
      {
        return defaultValue;
      }
    }

    /// <summary>
    /// Get strongly typed setting, exception if not defined.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns></returns>
    public static T GetAppSettingsValue<T>(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException(nameof(name));
      }
      if (ConfigurationHelper.HasAppSettingsValue(name))
      {
        return (T)System.Convert.ChangeType(_appSettings[name], typeof(T));
      }
      else
      {
        throw new Exception($"App settings with key '{name}' doesn't exists.");
      }
    }

    /// <summary>
    /// An empty value counts as missing, so callers get their default rather than an empty string.
    /// </summary>
    public static bool HasAppSettingsValue(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException(nameof(name));
      }

      // Value already known to be missing
      if (_noAppSettings.ContainsKey(name))
      {
        return false;
      }
      // Value already loaded
      else if (_appSettings.ContainsKey(name))
      {
        return true;
      }

      // Load required value
      if (ConfigurationManager.AppSettings.AllKeys.Contains(name) && !string.IsNullOrEmpty(ConfigurationManager.AppSettings[name]))
      {
        _appSettings[name] = ConfigurationManager.AppSettings[name];
        return true;
      }
      else
      {
        _noAppSettings[name] = true;
        return false;
      }
    }
    #endregion

    #region Variable cache

    // Concurrent, since requests of a web application look up and add names at the same time.
    private static ConcurrentDictionary<string, string> _connectionStrings = new ConcurrentDictionary<string, string>();
    private static ConcurrentDictionary<string, bool> _noConnectionStrings = new ConcurrentDictionary<string, bool>();

    private static ConcurrentDictionary<string, string> _appSettings = new ConcurrentDictionary<string, string>();
    private static ConcurrentDictionary<string, bool> _noAppSettings = new ConcurrentDictionary<string, bool>();

    private static string _tempFolder = null;

    #endregion
  }
}
