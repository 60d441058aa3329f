/*
 * Serializable command carrying one settings file content object, set in the constructor and
 * read-only afterwards.
 */
using System;

namespace PlateRecognition.Commands
{
  [Serializable]
  [AlarusSerializable ]
  public class ImportSettingsCommand
  {
    public Common.SettingsFileContent FileContent { get; }

    public ImportSettingsCommand( Common.SettingsFileContent fileContent )
    {
      FileContent = fileContent;
    }
  }
}
