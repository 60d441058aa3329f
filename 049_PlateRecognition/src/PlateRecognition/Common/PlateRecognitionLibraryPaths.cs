/*
 * Finds and caches, for the whole process, the SDK root folder, the engine configuration folder
 * and the installed recognition modules. The SDK root comes from a 64-bit local-machine registry
 * value, falling back to a folder under Program Files; LoadAnalyticsPath then maps known subfolder
 * names to engine ids. Lookups go through InstalledAnalyticsDictionary, which loads under a lock
 * on first use and hands out copies. Errors met while loading are kept in _exception and rethrown
 * on lookups, where GetModulePath and IsModuleInstalled turn them into null or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace PlateRecognition.Common
{
  public static class PlateRecognitionLibraryPaths
  {
    private const string AutoFolderName = "MacroscopAuto";
    private static string _configPath = string.Empty;
    /// <summary>
    /// Set by a failed registry read or an empty SDK root; once set, every lookup through
    /// InstalledAnalyticsDictionary rethrows it.
    /// </summary>
    private static Exception _exception = null;
    private static readonly object Lock;
    private static string _sdkRootPath;

    private static readonly Dictionary< Guid , string > InstalledAnalytics = new Dictionary< Guid , string >( 2 );

    static PlateRecognitionLibraryPaths()
    {
      Lock = new object();
    }

    public static string SdkRootPath
    {
      get
      {
        // Empty before the first lookup and also when the registry holds an empty Path value, so
        // such a value makes each access read the registry again.
        if ( string.IsNullOrEmpty( _sdkRootPath ) )
        {
          GetPlateRecognitionSdkBasePath();
        }

        return _sdkRootPath;
      }
    }

    /// <summary>
    /// Путь к папке с конфигурацией
    /// </summary>
    public static string EngineConfigurationPath
    {
      get
      {
        // Cached after the first call; PlateRecognitionCommon.AppInfo must be assigned before
        // then, or reading CommonApplicationConfigPath throws.
        if ( _configPath != string.Empty )
        {
          return _configPath;
        }

        _configPath = Path.Combine(
          PlateRecognitionCommon.AppInfo.CommonApplicationConfigPath ,
          "AutoVPRS"
        );
        if ( !Directory.Exists( _configPath ) )
        {
          Directory.CreateDirectory( _configPath );
        }
        return _configPath;
      }
    }

    private static Dictionary< Guid , string > InstalledAnalyticsDictionary
    {
      get
      {
        lock ( Lock )
        {
          // An empty cache triggers a load, so when no known module folder exists the SDK root is
          // scanned again on every lookup.
          if ( InstalledAnalytics.Count <= 0 )
          {
            LoadAnalyticsPath();
          }

          if ( _exception != null )
          {
            throw _exception;
          }

          // A copy, so callers can't change the shared cache.
          return new Dictionary< Guid , string >( InstalledAnalytics );
        }
      }
    }

    public static bool IsModuleInstalled( Guid analystId )
    {
      try
      {
        return GetModulePath( analystId ) != null;
      }
      catch ( CarException )
      {
        return false;
      }
      catch ( DirectoryNotFoundException )
      {
        return false;
      }
    }

    public static string GetModulePath( Guid analystId )
    {
      try
      {
        // Null for an unknown id and for load failures of the two caught exception types; other
        // exceptions, such as access errors from the folder scan, pass on to the caller.
        return InstalledAnalyticsDictionary.TryGetValue( analystId , out string modulePath )
            ? modulePath
            : null;
      }
      catch ( CarException )
      {
        return null;
      }
      catch ( DirectoryNotFoundException )
      {
        return null;
      }
    }

    private static void GetPlateRecognitionSdkBasePath()
    {
      var defaultPath = Path.Combine(
          Environment.GetFolderPath( Environment.SpecialFolder.ProgramFiles )
        , AutoFolderName
      );
      // Set before the registry read, so a failure or a missing key still leaves the Program Files
      // default in place.
      _sdkRootPath = defaultPath;
      RegistryKey rootRegKey = null;
      RegistryKey machineKey = null;
      try
      {
        rootRegKey = RegistryKey.OpenBaseKey( RegistryHive.LocalMachine , RegistryView.Registry64 );
        var machineKeyPath = RegistryPathHelper.GetRegistryKeyPath(
            "Auto\\"
          , global::CommonTools.RegistryKey.RegistryKeyLocation.Software
          , global::CommonTools.RegistryKey.RegistryKeyLocationMode.Machine
        );
        if ( ( machineKey = rootRegKey.OpenSubKey( machineKeyPath ) ) == null )
        {
          _sdkRootPath = defaultPath;
          return;
        }
        // GetValue returns the default when Path is absent; a non-string value makes the cast
        // throw, which the catch below records.
        _sdkRootPath = ( string )machineKey.GetValue( "Path" , defaultPath );
        PlateRecognitionCommon.Logger.LogInfo( $"LPR base path: {_sdkRootPath}" );
      }
      catch ( Exception ex )
      {
        var messagePrefix
          = $"Error occured while trying to find LPR SDK root path: {_sdkRootPath}";
        PlateRecognitionCommon.Logger.LogException( ex , messagePrefix );
        // Stored rather than thrown, so InstalledAnalyticsDictionary throws it once the load
        // finishes and again on each later lookup.
        _exception = new CarException( $"{messagePrefix}: {ex}" );
      }
      finally
      {
        if ( machineKey != null )
        {
          machineKey.Close();
          machineKey.Dispose();
        }
        if ( rootRegKey != null )
        {
          rootRegKey.Close();
          rootRegKey.Dispose();
        }
      }
    }

    private static void LoadAnalyticsPath()
    {
      if ( string.IsNullOrEmpty( SdkRootPath ) )
      {
        GetPlateRecognitionSdkBasePath();
      }

      if ( string.IsNullOrEmpty( SdkRootPath ) )
      {
        _exception = new DirectoryNotFoundException( "Couldn't find directory with LPR SDK" );
        return;
      }

      // Only subfolders named Complete and Light are recognised, each mapped to one engine id. A
      // missing root makes GetDirectories throw DirectoryNotFoundException, which GetModulePath
      // turns into null.
      foreach ( var directory in Directory.GetDirectories( SdkRootPath ) )
      {
        switch ( Path.GetFileName( directory ) )
        {
          case "Complete":
            InstalledAnalytics.Add( Guid.Parse( "B102C212-4E53-3BA0-83A3-E761274BCBA9" ) , directory );
            break;
          case "Light":
            InstalledAnalytics.Add( Guid.Parse( "5E779E1C-6AC9-4561-A004-1F4B11760B31" ) , directory );
            break;
        }
      }
    }
  }
}
