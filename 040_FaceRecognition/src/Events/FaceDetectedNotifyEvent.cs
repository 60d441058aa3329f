/*
 * Describes one detected face as an event: the identity it matched, its rectangle in the frame,
 * its index bytes, similarity, age, gender, emotion, and the covered and rotated flags. Each
 * stored field has an ordinal in its EventFieldSaveableOrScenariesUsable attribute. The text
 * fields are kept as char arrays behind string properties. The main constructor fills the fields
 * from its arguments and builds Comment from the name parts. A second constructor builds a reduced
 * event from a FaceHighTemperatureAlarm, and GetAttachments packs the id, face box and similarity
 * into a separate object.
 */
using System;
using System.Windows;
using Gardalor.RealTimeFrameProviding;
using FaceRecognition.Common;
using Gardalor.Analysis.FaceRecognition;
using Gardalor.Events;
using FaceRecognition.Server;

namespace FaceRecognition.Events
{
    [Serializable]
    [GardalorSerializable]
    [EventSaveable(EventSaveMode.Always, "FaceIdentified", EventGenerationFrequency.Often)]
    [EventLocalizedName("FaceRecognitionPlugin.EventMainName")]
    [EventIsUsedInHttpApi]
    [EventIsUsedInOnvif("tns1:VideoAnalytics/FaceDetected", "apkbg:Analytics/FaceDetected")] //tns1:VideoAnalytics/FaceDetected - стандарт, apkbg:Analytics/FaceDetected - наш вариант до стандарта
    [System.Runtime.InteropServices.Guid("427F1CC3-2C2F-4F50-8865-56AE99C3610D")]
    public class FaceDetectedNotifyEvent : RawEvent
    {
        /// <summary>
        /// The first attribute argument is the field's ordinal; in this class the ordinals run 0
        /// through 21 with no gaps or repeats. The second argument is true only for the five
        /// char-array text fields.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(0, false)]
        public Guid FaceId;

        [EventFieldSaveableOrScenariesUsable(1, false)]
        [EventFieldIsUsedInHttpApi]
        [EventFieldIsUsedInOnvif]
        [EventFieldLocalizedName("FaceRecognitionPlugin.IsIdentified")]
        public bool IsIdentified;

        /// <summary>
        /// The text fields are stored as char arrays and reached through the string properties
        /// below, which convert in both directions.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(2, true)]
        [EventFieldLocalizedName("FaceRecognitionPlugin.lastName")]
        [EventFieldIsUsedInHttpApi]
        [EventFieldIsUsedInOnvif]
        private char[] lastName;

        [EventFieldSaveableOrScenariesUsable(3, true)]
        [EventFieldLocalizedName("FaceRecognitionPlugin.firstName")]
        [EventFieldIsUsedInHttpApi]
        [EventFieldIsUsedInOnvif]
        private char[] firstName;

        [EventFieldSaveableOrScenariesUsable(4, true)]
        [EventFieldLocalizedName("FaceRecognitionPlugin.patronymic")]
        [EventFieldIsUsedInHttpApi]
        private char[] patronymic;

        [EventFieldSaveableOrScenariesUsable(5, true)]
        [EventFieldLocalizedName("FaceRecognitionPlugin.groups")]
        [EventFieldIsUsedInHttpApi]
        private char[] groups;

        [EventFieldSaveableOrScenariesUsable(6, true)]
        [EventFieldLocalizedName("FaceRecognitionPlugin.additionalInfo")]
        [EventFieldIsUsedInHttpApi]
        private char[] additionalInfo;

        /// <summary>
        /// FaceLeft, FaceTop, FaceWidth and FaceHeight are copied from the X, Y, Width and Height
        /// of the Rect passed to the main constructor.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(7, false)]
        [EventFieldIsUsedInHttpApi("Left")]
        public double FaceLeft;

        [EventFieldSaveableOrScenariesUsable(8, false)]
        [EventFieldIsUsedInHttpApi("Top")]
        public double FaceTop;

        [EventFieldSaveableOrScenariesUsable(9, false)]
        [EventFieldIsUsedInHttpApi("Width")]
        public double FaceWidth;

        [EventFieldSaveableOrScenariesUsable(10, false)]
        [EventFieldIsUsedInHttpApi("Height")]
        public double FaceHeight;

        [EventFieldSaveableOrScenariesUsable(11, false)]
        public byte[] BinaryIndex;

        /// <summary>
        /// From here down, the fields are marked OptionalField, so the standard .NET formatter
        /// still reads older data that lacks them and leaves these fields at their defaults (0,
        /// false or null).
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(12, false)]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public double Similarity;

        [EventFieldSaveableOrScenariesUsable(13, false)]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public int Age;

        /// <summary>
        /// Holds the FaceGender argument cast to int.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(14, false)]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public int Gender;

        [EventFieldSaveableOrScenariesUsable(15, false)]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public String ExternalId;

        [EventFieldSaveableOrScenariesUsable(16, false)]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public double TemperatureDegreesCelsius;

        /// <summary>
        /// ImageBytes is the only field here that is also marked EventFieldIsOptionalForReading.
        /// </summary>
        [EventFieldIsOptionalForReading]
        [EventFieldSaveableOrScenariesUsable(17, false)]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public byte[] ImageBytes;

        /// <summary>
        /// Holds a FaceEmotion as an int; EventEnumDescriptionForIntField names FaceEmotion as the
        /// enum for this int field.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(18, false)]
        [EventFieldIsUsedInHttpApi]
        [EventFieldLocalizedName("FaceRecognitionPlugin.Emotion")]
        [EventEnumDescriptionForIntField(typeof(FaceEmotion))]
        [System.Runtime.Serialization.OptionalField]
        public int Emotion;

        [EventFieldIsUsedInHttpApi]
        [EventFieldSaveableOrScenariesUsable(19, false)]
        [System.Runtime.Serialization.OptionalField]
        public double EmotionConfidence;

        [EventFieldSaveableOrScenariesUsable(20, false)]
        [EventFieldLocalizedName("FaceRecognitionPlugin.FaceCovered")]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public bool IsFaceCovered;

        [EventFieldSaveableOrScenariesUsable(21, false)]
        [EventFieldLocalizedName("FaceRecognitionPlugin.FaceRotated")]
        [EventFieldIsUsedInHttpApi]
        [System.Runtime.Serialization.OptionalField]
        public bool IsRotated;

        /// <summary>
        /// Each read builds a new string, and new string over a null array gives an empty string,
        /// so an unset or null-assigned name reads back as empty rather than null.
        /// </summary>
        public string LastName
        {
            get
            {
                return new string(lastName);
            }
            set
            {
                // A null value stores a null array, which the getter turns back into an empty
                // string; the other four text properties behave the same way.
                lastName = value?.ToCharArray();
            }
        }

        public string FirstName
        {
            get
            {
                return new string(firstName);
            }
            set
            {
                firstName = value?.ToCharArray();
            }
        }

        public string Patronymic
        {
            get
            {
                return new string(patronymic);
            }
            set
            {
                patronymic = value?.ToCharArray();
            }
        }

        public string Groups
        {
            get
            {
                return new string(groups);
            }
            set
            {
                groups = value?.ToCharArray();
            }
        }

        public string AdditionalInfo
        {
            get
            {
                return new string(additionalInfo);
            }
            set
            {
                additionalInfo = value?.ToCharArray();
            }
        }

        /// <summary>
        /// TrajectoryId is a property, not a field, so it has no saveable ordinal; only its HTTP
        /// API mark applies.
        /// </summary>
        [EventPropertyIsUsedInHttpApi]
        public Guid TrajectoryId { get; set; }

        /// <summary>For the serializer that reads the event from another server (the video-analytics server's JSON).</summary>
        private FaceDetectedNotifyEvent()
        {
        }

        /// <summary>
        /// Fills the event from the analysis result, then joins the non-empty name parts into
        /// Comment with single spaces. For example, lastName L, an empty firstName and patronymic P
        /// give Comment "L P". If all three are null or empty, this constructor does not assign
        /// Comment.
        /// </summary>
        public FaceDetectedNotifyEvent(DateTime timestamp, Guid faceId, String externalId, bool isIdent, String lastName, String firstName, String patronymic,
            String groups, String additionalInfo, Rect faceLocation, byte[] faceIndex, double similarity, int age, FaceGender gender, byte[] imageBytes, FaceEmotion emotion, double emoConf, Guid trajectoryId, bool isFaceCovered, bool isRotated)
        {
            EventTime = timestamp;
            FaceId = faceId;
            ExternalId = externalId;
            LastName = lastName;
            FirstName = firstName;
            Patronymic = patronymic;
            Groups = groups;
            AdditionalInfo = additionalInfo;
            TrajectoryId = trajectoryId;
            IsIdentified = isIdent;
            FaceLeft = faceLocation.X;
            FaceTop = faceLocation.Y;
            FaceWidth = faceLocation.Width;
            FaceHeight = faceLocation.Height;
            BinaryIndex = faceIndex;
            Similarity = similarity;
            Age = age;
            Gender = (int)gender;
            ImageBytes = imageBytes;
            Emotion = (int)emotion;
            EmotionConfidence = emoConf;
            IsFaceCovered = isFaceCovered;
            IsRotated = isRotated;

            // Only lastName seeds Comment here; the next two checks append to it, or start it when
            // it is still null or empty.
            if (!string.IsNullOrEmpty(lastName))
            {
                Comment = lastName;
            }

            if (!string.IsNullOrEmpty(firstName))
            {
                Comment = string.IsNullOrEmpty(Comment) ? firstName : Comment + " " + firstName;
            }

            if (!string.IsNullOrEmpty(patronymic))
            {
                Comment = string.IsNullOrEmpty(Comment) ? patronymic : Comment + " " + patronymic;
            }

            ImageBytes = imageBytes;
        }

        /// <summary>
        /// Builds a reduced event from a temperature alarm by copying only the event time and the
        /// face rectangle. The other fields keep their defaults, so the name properties read as
        /// empty strings.
        /// </summary>
        public FaceDetectedNotifyEvent(FaceHighTemperatureAlarm faceHighTemperatureAlarmEvent)
        {
            this.EventTime = faceHighTemperatureAlarmEvent.EventTime;
            this.FaceLeft = faceHighTemperatureAlarmEvent.FaceLeft;
            this.FaceTop = faceHighTemperatureAlarmEvent.FaceTop;
            this.FaceWidth = faceHighTemperatureAlarmEvent.FaceWidth;
            this.FaceHeight = faceHighTemperatureAlarmEvent.FaceHeight;
        }

        /// <summary>
        /// Returns a new attachment holding the face id, the face box (width, height, left, top, in
        /// that argument order) and the similarity; no other fields are passed.
        /// </summary>
        public override object GetAttachments()
        {
            return new FaceDetectedNotifyEventAttachments(FaceId, FaceWidth, FaceHeight, FaceLeft, FaceTop, Similarity);
        }
    }
}
