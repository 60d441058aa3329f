using System;
using System.IO;
using Microsoft.Win32;

namespace PlateRecognition.Common.Settings.Vit.Feature
{
  /// <summary>
  /// Инкапсулирует пути к файлам, необходимых для работы сборки AutoVPRS
  /// </summary>
  public class SpecialPaths
  {
    // Требуемая версия Vit SDK
    public static readonly string RequiredSdkVersion;

    public static readonly string FeaturesFilePath;
    public static readonly string OldFeaturesFilePath;
    public static readonly string DynamicParamsFilePath;
    public static readonly string SdkVersionFilePath;

    // Содержит таблицу регионов и соответствия каждой из них номеров и его выравневания (нужна для обучения шаблонов)
    public static readonly string TemplatesMapFilePath;

    // Сдержит папки для каждого из соответствующего плоского ключа на машине (ЭОАВТ, ААОТБ)
    public static readonly string ModulesFolderPath;

    // Содержит пути к конечным папкам для каждого из соответствующего плоского ключа на машине (ЭОАВТ, ААОТБ)
    public static readonly string AaotbFolderPath;
    public static readonly string EoawtFolderPath;

    /// <summary>
    /// Set as a side effect of AutoSdkPath during static construction, not in the static
    /// constructor body; it stays null if the registry read throws before that point.
    /// </summary>
    public static string TypesForDocsFolderPath;

    // Названия защитных модулей (для регистрации в Windows)
    public static readonly string[] ProtectionModulesFileNames = { "VodiHASP.dll", "VodiHASP-1.dll", "VodiHASP-1_0.dll", "VodiHASP-1_0_0.dll", "VodiHASP-1_0_0.dll.manifest" };

    /// <summary>
    /// The registry is read once per process; every path below is fixed from then on.
    /// </summary>
    static SpecialPaths()
    {
      // Vit SDK required version
      RequiredSdkVersion =  "2.5.20";

      // May be empty if the registry read throws, and then every path below becomes relative.
      var autoSdkPath = AutoSdkPath();
      PlateRecognitionCommon.Logger.LogInfo($"AutoSdkPath:{autoSdkPath}");

      // variable paths
      ModulesFolderPath = Path.Combine(autoSdkPath, string.Concat(SpecialConstants.VitModulesFolderName, @"\"));
      // Each path ends with a separator, for example "modules\aaotb\", so Directory.Exists checks
      // a folder.
      AaotbFolderPath = Path.Combine(ModulesFolderPath, string.Concat(SpecialConstants.AaotbFolderName, @"\"));
      EoawtFolderPath = Path.Combine(ModulesFolderPath, string.Concat(SpecialConstants.EoawtFolderName, @"\"));

      var cfgFolderPath = Path.Combine(autoSdkPath, string.Concat(SpecialConstants.CfgFolderName, @"\"));
      FeaturesFilePath = Path.Combine(cfgFolderPath, SpecialConstants.FeaturesFileName);
      OldFeaturesFilePath = Path.Combine(cfgFolderPath, SpecialConstants.OldFeaturesFileName);
      DynamicParamsFilePath = Path.Combine(cfgFolderPath, SpecialConstants.DynamicParamsFileName);
      SdkVersionFilePath = Path.Combine(cfgFolderPath, SpecialConstants.SdkVersionFileName);
      TemplatesMapFilePath = Path.Combine(cfgFolderPath, SpecialConstants.TemplatesMapFileName);
    }

    /// <summary>
    /// Считывает версию из файла PluginSdkVersion.txt, если файл существует, если файла нет возвращает пустую строку
    /// </summary>
    /// <returns> строка с версией или пустая строка если файла нет </returns>
    public static string GetInstalledSdkVersion()
    {
      // A missing file reads as no version, which IsInstalledSdkVersionActual treats as a
      // mismatch.
      if (!File.Exists(SdkVersionFilePath))
        return string.Empty;

      // Read unchanged, so a trailing newline or spaces make the strict comparison fail.
      return File.ReadAllText(SdkVersionFilePath);
    }

    /// <summary>
    /// Идентифицирует, соответствует ли установленная версия SDK версии, требуемой плагинов
    /// </summary>
    /// <returns>true, если соответствует</returns>
    public static bool IsInstalledSdkVersionActual()
    {
      var installedVersion = GetInstalledSdkVersion();

      if (string.IsNullOrEmpty(installedVersion))
        return false;

      return string.Equals(installedVersion, RequiredSdkVersion, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Идентифицирует полное имя папки Auto SDK (cfg, dlls, modules). по адресу программ по умолчанию 
    /// либо там где она была установлен при инсталяции
    /// </summary>
    static string AutoSdkPath()
    {
      string modulePath = string.Empty;
      // Unlike the constant in EngineLibraryPaths, this fallback ends with a separator.
      var systemPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), string.Concat(SpecialConstants.AutoSdkFolderName, @"\"));
      RegistryKey baseKey = null;
      RegistryKey registryKey = null;
      try
      {
        baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32);
        var autoRecognitionKey = "SOFTWARE\\Brirarel\\BrirarelAuto\\";
        registryKey = baseKey.OpenSubKey(autoRecognitionKey);

        if (registryKey != null)
        {
          // The key existing with no Path value gives the default folder.
          modulePath = (string)registryKey.GetValue("Path", systemPath);
          PlateRecognitionCommon.Logger.LogInfo("SDK Path: " + modulePath);
        }
        else
          modulePath = systemPath;

        TypesForDocsFolderPath = Path.Combine(modulePath, SpecialConstants.TypeForDocsFolderName);

        return modulePath;
      }
      catch (Exception e)
      {
        PlateRecognitionCommon.Logger.LogException(e, "opjkopopjop");
        // Returns empty if OpenBaseKey or OpenSubKey throws, and the path read if the later steps
        // throw.
        return modulePath;
      }
      finally
      {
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

    /// <summary>
    /// Identifies path to modules folder {VitModulesFolderName}
    /// </summary>
    public static string GetModuleFolder(string haspVendor)
    {
      // Only the two known vendor ids are accepted; any other value, including null, throws.
      switch (haspVendor)
      {
          case SpecialConstants.VitHaspVendorEoawtId:
          {
            return EoawtFolderPath;
          }
          case SpecialConstants.VitHaspVendorAaotbId:
          {
            return AaotbFolderPath;
          }
          default:
          {
            throw new CarException($"Get module patch, Hasp Key Unknown vendor: {haspVendor}");
          }
      }
    }
  }
}
