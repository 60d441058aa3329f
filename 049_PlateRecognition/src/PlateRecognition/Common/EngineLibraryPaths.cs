/*
 * Finds the installed recognition engine. Its install folder is read from the "Path" value of an
 * HKLM registry key in the view that matches the process bitness; if the key is absent, the
 * Program Files default is used. The path and the existence check are cached in static fields and
 * never reset, so later installs go unnoticed until restart. EngineModulesPath is built on
 * EngineSystemPath. EngineConfigurationPath is a per-plugin folder under the common configuration
 * path and is created on first access.
 */
using System;
using System.IO;
using Microsoft.Win32;
using static PlateRecognition.Common.PlateRecognitionCommon;

namespace PlateRecognition.Common
{
  /// <summary>
  /// Класс-обертка, инкапсулирующий доступ к путям установленного модуля распознавания и его конфигурации.
  /// </summary>
  public static class EngineLibraryPaths
  {
    const string BrirarelAutoFolderName = "BrirarelAuto";
    const string ModulesFolderName = "modules";
    const string PluginName = "AutoVPRS";
    static string _configPath = string.Empty;

    private static string _engineSystemPath;
    private static bool? _isModuleExist;

    /// <summary>
    /// Системный путь установленного модуля
    /// </summary>
    public static string EngineSystemPath
    {
      get
      {
        // Null only before the first lookup, because IsModuleInstalled assigns the out path before
        // its try block.
        if (_engineSystemPath != null)
          return _engineSystemPath;

        IsModuleInstalled(out _engineSystemPath);
        return _engineSystemPath;
      }
    }

    /// <summary>
    /// Путь к дллкам
    /// </summary>
    public static string EngineModulesPath
    {
      get
      {
        return Path.Combine(EngineSystemPath, ModulesFolderName);
      }
    }

    /// <summary>
    /// Путь к конфигу
    /// </summary>
    public static string EngineConfigurationPath
    {
      get
      {
        // An empty string marks the path as not yet computed.
        if (_configPath != string.Empty)
          return _configPath;

        _configPath = Path.Combine(AppInfo.CommonApplicationConfigPath, PluginName);
        if (!Directory.Exists(_configPath))
          Directory.CreateDirectory(_configPath);


        return _configPath;
      }
    }

    /// <summary>
    /// Проверяет, установлен ли модуль и существуют ли его папки
    /// </summary>
    public static bool CheckEngineLibraryExists()
    {
      // After the first call the cached answer is returned, even if the folders later appear or
      // vanish.
      if (_isModuleExist.HasValue)
        return _isModuleExist.Value;

      var moduleInstallIdentified = IsModuleInstalled(out _engineSystemPath);
      // True only if the registry key was found and both the engine folder and its modules
      // subfolder exist.
      var result = (Directory.Exists(EngineSystemPath)
        && Directory.Exists(EngineModulesPath))
               && moduleInstallIdentified;

      _isModuleExist = result;
      return result;
    }

    /// <summary>
    /// Проверяет установлен ли модуль
    /// </summary>
    static bool IsModuleInstalled(out string engineSystemPath)
    {
      var systemPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), BrirarelAutoFolderName);
      engineSystemPath = systemPath;
      RegistryKey baseKey = null;
      RegistryKey registryKey = null;
      var moduleInstallIdentified = false;
      try
      {
        baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32);
        var autoRecognitionKey = "SOFTWARE\\Brirarel\\BrirarelAuto\\";
        registryKey = baseKey.OpenSubKey(autoRecognitionKey);

        if (registryKey != null)
        {
          engineSystemPath = (string)registryKey.GetValue("Path", systemPath);
          Logger.LogInfo("SDK Path: " + engineSystemPath);
          moduleInstallIdentified = true;
        }
        else
          engineSystemPath = systemPath;

        return moduleInstallIdentified;
      }
      catch (Exception e)
      {
        // The returned value stays false here, and the path keeps the Program Files default unless
        // the registry value had already been assigned.
        Logger.LogException(e, $"Ошибка при поиске пути модуля автономеров: {engineSystemPath}");
        return moduleInstallIdentified;
      }
      finally
      {
        // Both keys are closed in finally, so handles are released on success and on failure
        // alike.
        if (registryKey != null)
        {
          registryKey.Close();
          registryKey.Dispose();
        }

        if (baseKey != null)
        {
          baseKey.Close();
          baseKey.Dispose();
        }
      }
    }
  }
}
