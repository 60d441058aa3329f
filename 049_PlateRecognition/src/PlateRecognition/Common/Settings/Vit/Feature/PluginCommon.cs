/*
 * The module counts as available only when the engine library check passes and both key-specific
 * module folders exist.
 */
using System.IO;
using Microsoft.Win32;
using static PlateRecognition.Common.PlateRecognitionCommon;

namespace PlateRecognition.Common.Settings.Vit.Feature
{
  public static class PluginCommon
  {
    public static bool IsModuleAvailiable()
    {
      var libraryExists = EngineLibraryPaths.CheckEngineLibraryExists();
      return (Directory.Exists(SpecialPaths.AaotbFolderPath) && Directory.Exists(SpecialPaths.EoawtFolderPath)) && libraryExists;
    }
  }
}
