/*
 * Static holders for app info, loggers and the two recognition engine ids.
 */
using Gardalor;

namespace PlateRecognition.Common
{
  public static class PlateRecognitionCommon
  {
    public static IPluginAppInfo AppInfo;
    public static IMcLogger Logger;
    public static IMcLogger ReplicationLogger;

    /// <summary>
    /// A fresh list on each access; the ids match the keys LoadAnalyticsPath gives the Complete and
    /// Light folders.
    /// </summary>
    public static System.Collections.Generic.List< System.Guid > RecognitionEnginesIds => 
      new System.Collections.Generic.List< System.Guid >
      {
        System.Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9"),
        System.Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31"),
      };
  }
}
