/*
 * Represents an alarm event that carries a face's measured temperature and its rectangle in the
 * frame, and renders a text description with the temperature. The constructor sets every value
 * once.
 */
using Gardalor.RealTimeFrameProviding;
using Gardalor.Events;
using System;

namespace FaceRecognition.Events
{
    [Serializable]
    [EventSource("F5F3730A-715B-402D-A660-EAAE2832A613")]
    [EventSaveable(EventSaveMode.OnlyOnAlarm, "FaceHighTemperatureAlarm", EventGenerationFrequency.Often)]
    [EventLocalizedName("FaceRecognitionPlugin.DetectedAlarmTemperatureFace")]
    [DistributeEventOnArchiveServer(true, false)]
    [EventTreePath(new string[] { "EventTree.Analysers" })]
    [GardalorSerializable]
    [System.Runtime.InteropServices.Guid("0ED0D3D9-69F3-424F-B364-410BAC21D0BC")]
    public class FaceHighTemperatureAlarm : RawEvent
    {
        // Temperature is the only field here whose attribute passes a third argument, true.
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        public double TemperatureDegreesCelsius;

        [EventFieldSaveableOrScenariesUsable(1, false)]
        public double FaceLeft;

        [EventFieldSaveableOrScenariesUsable(2, false)]
        public double FaceTop;

        [EventFieldSaveableOrScenariesUsable(3, false)]
        public double FaceWidth;

        [EventFieldSaveableOrScenariesUsable(4, false)]
        public double FaceHeight;

        public FaceHighTemperatureAlarm(DateTime eventTime, double temperatureDegreesCelsius, double faceLeft, double faceTop, double faceWidth, double faceHeight)
        {
            this.EventTime = eventTime;
            this.TemperatureDegreesCelsius = temperatureDegreesCelsius;
            this.FaceLeft = faceLeft;
            this.FaceTop = faceTop;
            this.FaceWidth = faceWidth;
            this.FaceHeight = faceHeight;
        }

        // Formats the localized label and the temperature with the custom pattern 00.0: at least
        // two integer digits and one rounded decimal, so 38.46 shows as 38.5 and 7 shows as 07.0.
        // No format provider is given, so the decimal separator follows the current culture.
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(
                String.Format("{0}: {1:00.0} °C", Localization.Strings.FaceRecognitionPlugin.DetectedAlarmTemperatureFace, TemperatureDegreesCelsius));
        }
    }
    
}
