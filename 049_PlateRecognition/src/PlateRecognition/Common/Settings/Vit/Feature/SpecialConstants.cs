namespace PlateRecognition.Common.Settings.Vit.Feature
{
  /// <summary>
  /// Содержит константы, используемые в процессе работы плагина
  /// </summary>
  public class SpecialConstants
  {
    /// <summary>Идентификтор плоского ключа модуля АА ОТБ</summary>
    public const string VitHaspVendorAaotbId    = "106763";
    /// <summary>Идентификтор плоского ключа модуля ЭОАВТ</summary>
    public const string VitHaspVendorEoawtId    = "107392";

    /// <summary>
    /// Shared by all modules.
    /// </summary>
    public const string CommonVitSdkDllName     = "McAutoVit.dll";               // dll общая для всех модулей
    public const string ModuleBoDllName         = "Bo-2.dll";                    // Битые номера
    public const string ModuleVodiDllName       = "Vodi-2.dll";                  // Классификация типов ТС

    /// <summary>
    /// Resolved under cfg by SpecialPaths.
    /// </summary>
    public const string DynamicParamsFileName   = "ChannelSettings.xml";         // Динамические параметры

    public const string FeaturesFileName        = "PluginSdkFeaturesCfg_v1.12.xml"; // Таблица вычисляемых полей
    /// <summary>
    /// Used when the installed engine ships the older features table.
    /// </summary>
    public const string OldFeaturesFileName     = "PluginCmnTemplatesCfg.xml";      // Старая таблица вычисляемых полей для случая если в Auto SDK.msi установлена старая версия

    public const string TemplatesMapFileName    = "templates_map.txt";              // Таблица соотвествия номеров и регионов
    public const string SdkVersionFileName      = @"PluginSdkVersion.txt";

    /// <summary>
    /// Also used as the fallback folder under Program Files when the registry has no Path.
    /// </summary>
    public const string AutoSdkFolderName       = "BrirarelAuto";  // имя основной папки, где будут размещены все компоненты модуля распознавания
    public const string TypeForDocsFolderName   = @"types_for_docs";
    /// <summary>
    /// Combined with the install path to give ModulesFolderPath.
    /// </summary>
    public const string VitModulesFolderName    = @"modules";       // dlls, кроме MakRecogCommon.dll (общая dll для плагина МС и модуля)

    // dll для каждого конкретного плоского ключа (Bo-2, vodi-2);
    // cfg-файлы (шаблоны, параметры распознавания, файлы для диагностики) | пример вложенной папки ..\MacroscopAuto\modules\aaotb\cfg
    public const string CfgFolderName           = @"cfg";
    /// <summary>
    /// Selected by GetModuleFolder for vendor id 106763.
    /// </summary>
    public const string AaotbFolderName         = @"aaotb";
    /// <summary>
    /// Selected by GetModuleFolder for vendor id 107392.
    /// </summary>
    public const string EoawtFolderName         = @"eoawt";
  }
}
