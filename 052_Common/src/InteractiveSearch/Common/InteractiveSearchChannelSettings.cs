/*
 * Holds one channel's interactive-search options as immutable values: object size and position
 * limits taken from two rectangles, a detection zone, an indexing flag and the detection classes.
 * Only the constructors set the fields, and the optional fields let older serialized data load
 * with default values in them. DetectionClasses resolves legacy data through
 * GetActualDetectionClasses. GetDetectionAndTrackingOptions turns the indexing flag and those
 * classes into the option flags the analytics use. GetDefaultSettings builds a starting set in the
 * 0..1 frame scale.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;
using CommonTools.DetectionAndTracking;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.Config;
using GUISDK;

namespace InteractiveSearch.Common
{
    /// <summary>
    /// Класс настроек интерактивного поиска для канала
    /// Все порядки величин в вебсервере - в формате 0..1  
    /// </summary>
    [Serializable, GardalorSerializable]
    public class InteractiveSearchChannelSettings : SettingsBase
    {
        #region Fields

        /// <summary>
        /// Width and height limits come from the Width and Height of the min and max rectangles
        /// given to the constructor, and positions come from their X and Y.
        /// </summary>
        private readonly float _minObjWidth;
        private readonly float _maxObjWidth;
        private readonly float _minObjHeight;
        private readonly float _maxObjHeight;
        /// <summary>
        /// Marked optional so that streams written without position limits still deserialize,
        /// leaving these fields at 0.
        /// </summary>
        [OptionalField]
        private readonly float _minObjX;
        [OptionalField]
        private readonly float _minObjY;
        [OptionalField]
        private readonly float _maxObjX;
        [OptionalField]
        private readonly float _maxObjY;
        private readonly bool _isIndexerEnabled;
        [OptionalField]
        private readonly bool _isMixtureDistributionEnabled;
        private readonly ZoneBase _detectionZone;
        /// <summary>
        /// Now these settings are specified only for general analytics-backend
        /// </summary>
        [Obsolete("Now these settings are specified only for general analytics-backend")]
        [OptionalField]
        private readonly bool _useAdvancedDetector;
        /// <summary>
        /// Left for compatibility with 3.4
        /// </summary>
        [Obsolete("Left for compatibility with 3.4")]
        [OptionalField]
        private ObjectClasses _objectClasses;
        /// <summary>
        /// Current class set, read through GetActualDetectionClasses, which uses it only when the
        /// stored version is Version3Dot5OrGreater.
        /// </summary>
        [OptionalField]
        private DetectionClasses _detectionClasses;
        /// <summary>
        /// When older serialized data lacks this field, it keeps the enum's default value, and any
        /// value other than Version3Dot5OrGreater makes GetActualDetectionClasses derive the
        /// classes from the legacy fields.
        /// </summary>
        [OptionalField]
        private InteractiveSearchSettingsVersion _settingsVersion;

        #endregion

        #region Props

        /// <summary>
        /// Минимальные размеры объекта в процентах от размерания фрейма по x
        /// </summary>
        public float MinObjWidth
        {
            get { return _minObjWidth; }
        }

        /// <summary>
        /// Максимальные размеры объекта в процентах от размерания фрейма по x
        /// </summary>
        public float MaxObjWidth
        {
            get { return _maxObjWidth; }
        }

        /// <summary>
        /// Минимальные размеры объекта в процентах от размерания фрейма по y
        /// </summary>
        public float MinObjHeight
        {
            get { return _minObjHeight; }
        }

        /// <summary>
        /// Максимальные размеры объекта в процентах от размерания фрейма по y
        /// </summary>
        public float MaxObjHeight
        {
            get { return _maxObjHeight; }
        }

        public float MinObjX
        {
            get { return _minObjX; }
        }

        public float MinObjY
        {
            get { return _minObjY; }
        }

        public float MaxObjX
        {
            get { return _maxObjX; }
        }

        public float MaxObjY
        {
            get { return _maxObjY; }
        }


        /// <summary>
        /// Зона детектирования объекта (этот объект из SDK)
        /// </summary>
        public ZoneBase DetectionZone
        {
            get { return _detectionZone; }
        }

        /// <summary>
        /// Проводится ли индексация объекта (этот флаг), иначе интересуют только перемещающиеся объекты
        /// </summary>
        public bool IsIndexing
        {
            get { return _isIndexerEnabled; }
        }

        /// <summary>
        /// Legacy class set, kept so that settings from older data can still be resolved and
        /// copied.
        /// </summary>
        public ObjectClasses DetectionClassesOld
        {
            get { return _objectClasses; }
        }

        /// <summary>
        /// На его основе в видеоаналитике включать/выключать индексацию без детектора, человеков, машин или же несколько детекторов.
        /// </summary>
        public DetectionClasses DetectionClasses
        {
            // Computed on each read, so for old data the result depends on UseAdvancedDetector,
            // IsIndexing and DetectionClassesOld rather than on the stored new field.
            get { return GetActualDetectionClasses(); }
        }

        /// <summary>
        /// Проинформирует, что возможно добавим камере распознавание человеков и машин.
        /// </summary>
        public bool UseAdvancedDetector
        {
            get { return _useAdvancedDetector; }
        }

        public InteractiveSearchSettingsVersion SettingsVersion
        {
            get { return _settingsVersion; }
        }

        #endregion

        #region Ctors

        /// <summary>
        /// Stores the rectangles' components as floats and marks the settings as
        /// Version3Dot5OrGreater, so the new class field is the one used. It leaves the legacy
        /// class set at Nothing, and UseAdvancedDetector keeps its default of false.
        /// </summary>
        public InteractiveSearchChannelSettings(Rect minObjRect, Rect maxObjRect, ZoneBase detectionZone, bool isIndexing, DetectionClasses detectionClasses)
        {
            _minObjWidth = (float)minObjRect.Width;
            _maxObjWidth = (float)maxObjRect.Width;
            _minObjHeight = (float)minObjRect.Height;
            _maxObjHeight = (float)maxObjRect.Height;
            _minObjX = (float)minObjRect.X;
            _maxObjX = (float)maxObjRect.X;
            _minObjY = (float)minObjRect.Y;
            _maxObjY = (float)maxObjRect.Y;
            _detectionZone = detectionZone;
            _isIndexerEnabled = isIndexing;
            _detectionClasses = detectionClasses;
            _objectClasses = ObjectClasses.Nothing;
            _settingsVersion = InteractiveSearchSettingsVersion.Version3Dot5OrGreater;
        }

        /// <summary>
        /// Copies every value from another instance and builds a new ZoneBase from the source
        /// zone's Map, so the copy does not share the zone object. DetectionClasses is read through
        /// the resolver, so a copy of legacy data carries the resolved classes, while the version
        /// and legacy fields are copied unchanged.
        /// </summary>
        public InteractiveSearchChannelSettings(InteractiveSearchChannelSettings settings)
        {
            _minObjWidth = settings.MinObjWidth;
            _maxObjWidth = settings.MaxObjWidth;
            _minObjHeight = settings.MinObjHeight;
            _maxObjHeight = settings.MaxObjHeight;
            _minObjX = settings.MinObjX;
            _maxObjX = settings.MaxObjX;
            _minObjY = settings.MinObjY;
            _maxObjY = settings.MaxObjY;
            _detectionZone = new ZoneBase(settings.DetectionZone.Map);
            _isIndexerEnabled = settings.IsIndexing;
            _useAdvancedDetector = settings.UseAdvancedDetector;
            _detectionClasses = settings.DetectionClasses;
            _objectClasses = settings.DetectionClassesOld;
            _settingsVersion = settings.SettingsVersion;
        }

        /// <summary>
        /// Only a SecChannel supplies values. For any other description, or for null, the
        /// constructor returns at once and every field keeps its default: zeros, a null zone and
        /// the default version.
        /// </summary>
        public InteractiveSearchChannelSettings(IChannelDescription chDesc)
        {
            var realChDesc = chDesc as SecChannel;
            if (realChDesc == null)
                return;
            // Size limits come from the channel's Ix object limits. The minimum position is fixed
            // at 0.1 on both axes, while the maximum position fields are not assigned and stay 0.
            _minObjWidth = realChDesc.MinIxObjWidth;
            _maxObjWidth = realChDesc.MaxIxObjWidth;
            _minObjHeight = realChDesc.MinIxObjHeight;
            _maxObjHeight = realChDesc.MaxIxObjHeight;
            _minObjX = 0.1f;
            _minObjY = 0.1f;
            // Starts with an empty zone, indexing off and no detection classes.
            _detectionZone = new ZoneBase();
            _isIndexerEnabled = false;
            _detectionClasses = DetectionClasses.Nothing;
            _objectClasses = ObjectClasses.Nothing;
            _settingsVersion = InteractiveSearchSettingsVersion.Version3Dot5OrGreater;
        }

        /// <summary>
        /// The min rectangle has its origin at (0.1, 0.1) and a size of 0.02 x 0.02, and the max
        /// rectangle has the same origin and a size of 0.8 x 0.8. This allows objects between 2%
        /// and 80% of the frame in each dimension, with indexing off and no classes.
        /// </summary>
        public static InteractiveSearchChannelSettings GetDefaultSettings()
        {
            var rectMin = new Rect(0.1, 0.1, 0.02, 0.02);
            var rectMax = new Rect(0.1, 0.1, 0.8, 0.8);
            var zone = new ZoneBase();
            return new InteractiveSearchChannelSettings(rectMin, rectMax, zone, false, DetectionClasses.Nothing);
        } 

        #endregion


        /// <summary>
        /// Builds option flags from IsIndexing and DetectionClasses, and without indexing the
        /// result is only OnlyMotionDetection.
        /// </summary>
        public DetectionAndTrackingOptions GetDetectionAndTrackingOptions
        {
            get
            {
                DetectionAndTrackingOptions res = 0;

                if (IsIndexing)
                {
                    // A value of exactly Motions picks the simple motion tracker, and any other
                    // value, combinations included, picks the advanced one.
                    res |= DetectionClasses == DetectionClasses.Motions ? DetectionAndTrackingOptions.SimpleMotionTracker : DetectionAndTrackingOptions.AdvancedMotionTracker;
                    // HasFlag adds these whenever all bits of Motions are present, so plain
                    // Motions yields SimpleMotionTracker together with the face options and
                    // AdvancedPeopleTracker.
                    if (DetectionClasses.HasFlag(DetectionClasses.Motions))
                    {
                        res |= DetectionAndTrackingOptions.FaceDetectionAndRecognition;
                        res |= DetectionAndTrackingOptions.FaceDetection;
                        res |= DetectionAndTrackingOptions.AdvancedPeopleTracker;
                    }

                    // This needs every bit of MotionsAndCars, so a value that has only some of
                    // those bits adds no car options.
                    if (DetectionClasses.HasFlag(DetectionClasses.MotionsAndCars))
                    {
                        res |= DetectionAndTrackingOptions.AutoDetectionRecognize;
                        res |= DetectionAndTrackingOptions.AdvancedCarTracker;
                    }
                }
                else
                {
                    res |= DetectionAndTrackingOptions.OnlyMotionDetection;
                }
                return res;
            }
        }

        /// <summary>
        /// For Version3Dot5OrGreater data the stored new field wins. Otherwise the legacy rules
        /// apply in order: the advanced detector with a non-empty legacy set casts that set to
        /// DetectionClasses, indexing without the advanced detector means Motions, and anything
        /// else gives Nothing.
        /// </summary>
        private DetectionClasses GetActualDetectionClasses()
        {
            if (SettingsVersion == InteractiveSearchSettingsVersion.Version3Dot5OrGreater)
                return _detectionClasses;

            if (UseAdvancedDetector != false && DetectionClassesOld != ObjectClasses.Nothing)
                return (DetectionClasses) DetectionClassesOld;
            if (IsIndexing != false && UseAdvancedDetector == false)
                return DetectionClasses.Motions;

            return DetectionClasses.Nothing;
        }  
    }
}
