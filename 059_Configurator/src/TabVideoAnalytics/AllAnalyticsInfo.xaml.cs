/*
 * Defines an empty user control, a bindable row model, and a one-way WPF value converter that
 * turns an analytic's Guid into its localized description text. The row model carries a name with
 * an active count and a total count. Each of its properties reads and writes through the
 * BaseViewModel NotifyPropertyGet and NotifyPropertySet helpers, keyed by a property expression.
 * The converter accepts only a boxed Guid and compares its uppercase text form against a fixed set
 * of literals. A Guid that is not listed gives an empty string, and converting back is refused.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GUISDK.Helpers;
using Localization;



namespace Configurator.TabVideoAnalytics
{
  public partial class AllAnalyticsInfo : UserControl
  {
    public AllAnalyticsInfo()
    {
      InitializeComponent();
    }
  }



  /// <summary>
  /// Bindable row holding a display name with ActiveCount and AllCount; none of these values are
  /// checked or related to each other here.
  /// </summary>
  internal class AllAnalyticsInfoString : BaseViewModel
  {
    public string Name
    {
      get { return NotifyPropertyGet(() => Name); }
      set { NotifyPropertySet(() => Name, value); }
    }
    public int ActiveCount
    {
      get { return NotifyPropertyGet(() => ActiveCount); }
      set { NotifyPropertySet(() => ActiveCount, value); }
    }
    public int AllCount
    {
      get { return NotifyPropertyGet(() => AllCount); }
      set { NotifyPropertySet(() => AllCount, value); }
    }
  }



  public class AnalyticIdToDemoInfoConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Null and any value other than a Guid, such as a Guid held as a string, fail here with
      // ArgumentException rather than falling through to the empty-string result.
      if (!(value is Guid))
        throw new ArgumentException(paramName: nameof(value), message: null);

      var guid = (Guid)value;

      // Guid.ToString() gives the lowercase hyphenated 36-character form, so ToUpper is what lets
      // it match the uppercase literals; for example a20f7dea-f95e-4259-854d-85a2cc3d63d2 becomes
      // A20F7DEA-F95E-4259-854D-85A2CC3D63D2 and hits the first case.
      switch (guid.ToString().ToUpper())
      {
        case "A20F7DEA-F95E-4259-854D-85A2CC3D63D2": //Fish Eye
          return Strings.Configurator.VideoAnalytics.FishEyeInfo;

        case "11EA4B56-559B-4AB7-B8A7-80EB116BF56D": //Search
          return Strings.Configurator.VideoAnalytics.InteractiveSearchInfo;

        case "57EA4B56-559B-4AB7-B8A7-80EB116BF56D": //Face Detection
          return Strings.Configurator.VideoAnalytics.FaceDetectionInfo;

        // This empty case label falls through, so both ids return the same text; the other paired
        // labels below work the same way.
        case "F5F3730A-715B-402D-A660-EAAE2832A613":
        case "74C3C7B3-21CC-440D-9AE4-8A041EADC240": //Face Recognition
          return Strings.Configurator.VideoAnalytics.FaceRecognitionInfo;

        case "BB3B38A2-22D4-41B1-A577-32F2CF109F2B": // face recognition visitor stat
          return Strings.Configurator.VideoAnalytics.FaceRecognitionVisitorStatisticsInfo;

        case "5E779E1C-6AC9-4561-A004-1F4B11760B31":
        case "B102C212-4E53-3BA0-83A3-E761274BCBA9": //Plate Recognition
          return Strings.Configurator.VideoAnalytics.PlateRecognitionInfo;

        case "3FD6A594-8795-44F9-B1E1-8D53112E518C": //Network Counter
          return Strings.Configurator.VideoAnalytics.PeopleCounterInfo;

        case "86C4DA90-11F3-4EF6-9420-8EAEB1D565A0":
          return Strings.Configurator.VideoAnalytics.TrackerInfo;
          
        case "65051ABD-6493-4078-A187-628A1E04FCEF":
          return Strings.Configurator.VideoAnalytics.CrowdCounterInfo;

        case "EDF48EE0-78B0-45C0-93A0-98E739996124":
          return Strings.Configurator.VideoAnalytics.HeatMapsInfo;

        case "35FC4843-AE5F-4954-8C38-B899224ED576":
          return Strings.Configurator.VideoAnalytics.QueueCounterInfo;

        //EDF48EE0-55B0-75C0-93A0-98E739AA6124
        case "EDF48EE0-55B0-75C0-93A0-98E739AA6124":
          return Strings.Configurator.VideoAnalytics.AbandonedObjectInfo;

        //F41B3543-2738-4D8B-9FCE-E2399A7E9220
        case "F41B3543-2738-4D8B-9FCE-E2399A7E9220":
          return Strings.Configurator.VideoAnalytics.SmokeFireDetectorInfo;

        //C1E048A3-362B-4902-B588-51EA50A4B497
        case "C1E048A3-362B-4902-B588-51EA50A4B497":
          return Strings.Configurator.VideoAnalytics.ActivityMonitoringInfo;

        //4DB4D1D7-1F67-440F-9ED2-182C78184105
        case "4DB4D1D7-1F67-440F-9ED2-182C78184105":
          return Strings.Configurator.VideoAnalytics.ShelfFullnessInfo;

        //AC4507D5-3F91-43B2-BD43-7832E7A984AD
        case "AC4507D5-3F91-43B2-BD43-7832E7A984AD":
          return Strings.Configurator.VideoAnalytics.HardHatDetectorInfo;

        //07EA4B56-559B-4AB7-B8A7-80EB116BF56D
        case "07EA4B56-559B-4AB7-B8A7-80EB116BF56D":
          return Strings.Configurator.VideoAnalytics.LoudSoundInfo;
      }
      // Any Guid that matches no case, including Guid.Empty, gives an empty string instead of an
      // exception, so the bound element shows nothing.
      return string.Empty;
    }

    /// <summary>
    /// Only source-to-target binding is supported; a two-way binding that pushes a value back
    /// throws NotSupportedException.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
