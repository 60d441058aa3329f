using System;
using System.Runtime.InteropServices;
using AutoVPRSPlugin.Core.Events;
using Gardalor.RealTimeFrameProviding;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// A vehicle's plate was read on a channel by one of the recognition engines (or a vehicle passed
    /// and its plate could not be read). The car database fields hold the matching car record, if any.
    /// L, T, R and B place the plate in the frame as fractions of its width and height. The saved
    /// field numbers are the archive query columns (1: plate text, 16: direction).
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [Guid("C9D6D086-C965-4CF8-AEF6-85B3894E3A4A")]
    [EventSource("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [EventSource("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    [EventSaveable(EventSaveMode.All, "AutoVPRS", EventGenerationFrequency.Often)]
    [EventIsUsedInHttpApi]
    [EventLocalizedName("AutoVPRSPlugin.PlateEvent.PlateRecognizedEventName")]
    [EventTreePath("EventTree.Analysers", "EventTree.AutoVPRSPlugin")]
    public class PlateRecognizedEvent : RawEvent
    {
        [EventFieldSaveableOrScenariesUsable(0)]
        private bool isUnrecognizedPlateEvent;

        [EventFieldLocalizedName("AutoVPRSPlugin.PlateEvent.PlateText")]
        [EventFieldSaveableOrScenariesUsable(1, false, false, true)]
        [EventFieldIsUsedInHttpApi]
        private char[] plateText;

        [EventFieldSaveableOrScenariesUsable(2)]
        private char[] plateTextFormat;

        [EventFieldLocalizedName("AutoVPRSPlugin.PlateEvent.LastName")]
        [EventFieldSaveableOrScenariesUsable(3)]
        private char[] lastName;

        [EventFieldLocalizedName("AutoVPRSPlugin.PlateEvent.FirstName")]
        [EventFieldSaveableOrScenariesUsable(4)]
        private char[] firstName;

        [EventFieldLocalizedName("AutoVPRSPlugin.PlateEvent.Patronymic")]
        [EventFieldSaveableOrScenariesUsable(5)]
        private char[] patronymic;

        [EventFieldLocalizedName("AutoVPRSPlugin.Archive.Groups")]
        [EventFieldSaveableOrScenariesUsable(6)]
        private char[] groups;

        [EventFieldLocalizedName("AutoVPRSPlugin.Catalog.Model")]
        [EventFieldSaveableOrScenariesUsable(7)]
        private char[] carBrand;

        [EventFieldLocalizedName("AutoVPRSPlugin.Archive.CarColor")]
        [EventFieldSaveableOrScenariesUsable(8)]
        private char[] carColor;

        [EventFieldSaveableOrScenariesUsable(9)]
        private double reliability;

        [EventFieldSaveableOrScenariesUsable(10)]
        private double speed;

        [EventFieldSaveableOrScenariesUsable(11)]
        private double l;

        [EventFieldSaveableOrScenariesUsable(12)]
        private double t;

        [EventFieldSaveableOrScenariesUsable(13)]
        private double r;

        [EventFieldSaveableOrScenariesUsable(14)]
        private double b;

        [EventFieldSaveableOrScenariesUsable(15)]
        private char[] additionalInfo;

        [EventFieldLocalizedName("AutoVPRSPlugin.Archive.Direction")]
        [EventEnumDescriptionForIntField(typeof(Directions))]
        [EventFieldSaveableOrScenariesUsable(16)]
        [EventFieldIsUsedInHttpApi]
        private int direction;

        public string PlateText
        {
            get => plateText == null ? string.Empty : new string(plateText);
            set => plateText = value?.ToCharArray();
        }

        /// <summary>
        /// The plate's template, where the text's spaces go (see PlateNumberHelper).
        /// </summary>
        public string PlateTextFormat
        {
            get => plateTextFormat == null ? string.Empty : new string(plateTextFormat);
            set => plateTextFormat = value?.ToCharArray();
        }

        public string LastName
        {
            get => lastName == null ? string.Empty : new string(lastName);
            set => lastName = value?.ToCharArray();
        }

        public string FirstName
        {
            get => firstName == null ? string.Empty : new string(firstName);
            set => firstName = value?.ToCharArray();
        }

        public string Patronymic
        {
            get => patronymic == null ? string.Empty : new string(patronymic);
            set => patronymic = value?.ToCharArray();
        }

        public string Groups
        {
            get => groups == null ? string.Empty : new string(groups);
            set => groups = value?.ToCharArray();
        }

        public string CarBrand
        {
            get => carBrand == null ? string.Empty : new string(carBrand);
            set => carBrand = value?.ToCharArray();
        }

        public string CarColor
        {
            get => carColor == null ? string.Empty : new string(carColor);
            set => carColor = value?.ToCharArray();
        }

        public string AdditionalInfo
        {
            get => additionalInfo == null ? string.Empty : new string(additionalInfo);
            set => additionalInfo = value?.ToCharArray();
        }

        public double Reliability
        {
            get => reliability;
            set => reliability = value;
        }

        public double Speed
        {
            get => speed;
            set => speed = value;
        }

        public double L
        {
            get => l;
            set => l = value;
        }

        public double T
        {
            get => t;
            set => t = value;
        }

        public double R
        {
            get => r;
            set => r = value;
        }

        public double B
        {
            get => b;
            set => b = value;
        }

        /// <summary>
        /// A <see cref="Directions"/> value: 1 in, -1 out, 0 unknown.
        /// </summary>
        public int Direction
        {
            get => direction;
            set => direction = value;
        }

        public bool IsUnrecognizedPlateEvent
        {
            get => isUnrecognizedPlateEvent;
            set => isUnrecognizedPlateEvent = value;
        }
    }
}
