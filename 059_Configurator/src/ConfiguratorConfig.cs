/*
 * Configurator settings saved and loaded as XML through DataDirsKeeper, with IsFullVersion
 * defaulting to true for a new instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Configurator
{
  [Serializable]
  public class ConfiguratorConfig
  {
    public bool IsFullVersion;

    public ConfiguratorConfig()
    {
      IsFullVersion = true;
    }


    public bool Serialize(string saveConfigFileName)
    {
      try
      {
        // An empty or null file name skips saving and still counts as success.
        if (string.IsNullOrEmpty(saveConfigFileName)) return true;

        var ser = new XmlSerializer(typeof(ConfiguratorConfig));
        using (var ms = new MemoryStream())
        {
          // Serializes into memory first, so only the finished XML bytes reach SaveFile, whose
          // result is returned.
          ser.Serialize(ms, this);
          return DataDirsKeeper.SaveFile(saveConfigFileName, ms.ToArray());
        }
      }
      catch (Exception ex)
      {
        // Any failure is logged and reported as false rather than thrown.
        Log.Exception(ex, "");
        return false;
      }
    }
    public static ConfiguratorConfig Deserialize(string fileName)
    {
      try
      {
        var ser = new XmlSerializer(typeof(ConfiguratorConfig));
        var data = DataDirsKeeper.ReadFile(fileName);
        // Returns null when the file yields no data or when reading or parsing fails.
        if (data != null)
        {
          using (var ms = new MemoryStream(data))
          {
            return (ConfiguratorConfig)ser.Deserialize(ms);
          }
        }
        return null;
      }
      catch (Exception ex)
      {
        Log.Exception(ex, "");
        return null;
      }
    }
  }
}
