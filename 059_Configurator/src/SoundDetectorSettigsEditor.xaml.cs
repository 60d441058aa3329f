/*
 * Edits a sound detector's detection level and shows the live sound level next to it. The slider
 * and graph bind to this control, which is its own DataContext. The setters raise change events
 * for both the level and its graph coordinate. SetAsyncDistributor subscribes to decoded frames.
 * Each frame that is not blocked has its level measured on the decoding side, then drawn as a bar
 * on the UI thread. The bar and the threshold line share one logarithmic scale, so their positions
 * can be compared directly.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Runtime.Hosting;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Analysis.SoundAnalysis;
using Gardalor.DecodingSystem;
using Gardalor.GUI;
namespace Configurator
{
    public partial class SoundDetectorSettigsEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Written on the decoding side and read by ShowLevel on the UI thread.
        /// </summary>
        private double _level;

        public readonly Guid Id = Guid.NewGuid();

        private global::AsyncFrameDistributor _asyncDistributor;
        public bool DistributerInitialized;
        /// <summary>
        /// The top of the logarithmic scale: a value equal to it maps to the full canvas width.
        /// </summary>
        readonly double _slRMax = Gardalor.RealTimeFrameProviding.SoundDetectorData.MaxValue;

        private SoundDetectorParameters _settings;

        public SoundDetectorParameters Settings
        {
            get { return _settings; }
            // A null value is replaced by default parameters, so the getters below never
            // dereference null.
            set { _settings = value ?? new SoundDetectorParameters();
                OnPropertyChanged("SoundDetectLevel");
                OnPropertyChanged("SoundDetectLevelGraphCoord");
            }
        }

        public double SoundDetectLevelGraphCoord
        {
            get { return ValueToCoord(Settings.DetectionLevel); }
        }

        public double SoundDetectLevel{ get { return Settings.DetectionLevel; } 
            set
            {
                Settings.DetectionLevel = value;

                OnPropertyChanged("SoundDetectLevel");
                OnPropertyChanged("SoundDetectLevelGraphCoord");
            }}

        public SoundDetectorSettigsEditor()
        {
            InitializeComponent();

            SlSoundDetectLevel.IsSnapToTickEnabled = true;
            // Fixes the slider's range to 0 through 4, the smallest and largest ticks.
            SlSoundDetectLevel.Ticks = new System.Windows.Media.DoubleCollection { 0, 1, 2, 3, 4 };
            SlSoundDetectLevel.Minimum = SlSoundDetectLevel.Ticks.Min();
            SlSoundDetectLevel.Maximum = SlSoundDetectLevel.Ticks.Max();
            SlSoundDetectLevel.IsSnapToTickEnabled = false;
            if (_settings == null)
            {
                _settings = new SoundDetectorParameters();
            }
            DataContext = this;
        }

        public void SetAsyncDistributor(global::AsyncFrameDistributor asyncDistributor)
        {
            if (asyncDistributor == null)
                return;

            // A second distributor first unsubscribes and disposes the current one, so only one
            // feeds the meter.
            if(DistributerInitialized)
                Clear();

            _asyncDistributor = asyncDistributor;
            asyncDistributor.AddDecodedHandler(AsyncDistrOnDecoded);
            DistributerInitialized = true;
        }

        /// <summary>
        /// Requires a current distributor: _asyncDistributor must be non-null.
        /// </summary>
        public void Clear()
        {
            _asyncDistributor.RemoveDecodedHandler(AsyncDistrOnDecoded);
            _asyncDistributor.Dispose();
            _asyncDistributor = null;
            DistributerInitialized = false;
        }

        private void AsyncDistrOnDecoded(DecodedFrameStatus decodedFrameStatus, global::DecodedFrame frame)
        {
            try
            {
                // Blocked frames are skipped, so the bar keeps its last level.
                if (decodedFrameStatus != DecodedFrameStatus.Blocked)
                {
                    // The level is computed off the UI thread; only the drawing is marshalled.
                    var soundData = frame as global::SoundFrame;
                    _level = global::SoundLevelHelper.GetLevel(soundData);
                    GUIcommon.BeginInvokeIfRequired(ShowLevel);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, string.Empty);
            }
        }

        private double ValueToCoord(double val)
        {
            // Maps a value to a width as log10(val)/log10(max) of the canvas width. With a width
            // of 200, a value of 1 gives 0 and a value equal to the square root of max gives 100.
            return CanvLevel.ActualWidth*Math.Log10(val)/Math.Log10(_slRMax);
        }
        private void ShowLevel()
        {
            var coord = ValueToCoord(_level);
            // Values below 1 give negative coordinates, which are clamped to a zero-width bar.
            RectLevel.Width = coord > 0 ? coord : 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            // Disposes the distributor without removing the handler or clearing
            // DistributerInitialized.
            if(_asyncDistributor != null)
                _asyncDistributor.Dispose();
        }
    }
}
