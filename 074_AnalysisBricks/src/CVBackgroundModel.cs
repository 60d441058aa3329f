using System;

namespace Analysis.Bricks
{
    /// <summary>
    /// A running-average background: each learning step moves every pixel of the model toward the
    /// frame by the time passed over LearningTime. A pixel is foreground when a channel differs from
    /// the model by more than ImageResolution + 90 * (1 - Sensitivity). The model is Ready once it has
    /// learned for LearningTime seconds of frame time.
    /// </summary>
    public class CVBackgroundModel : Background
    {
        private BackgroundParameters _parameters;
        private float[] _model;
        private byte[] _foreground;
        private int _width;
        private int _height;
        private int _stride;
        private ulong _firstTimestamp;
        private ulong _lastLearnTimestamp;
        private ulong _lastTimestamp;
        private long _frameCount;
        private UpdateState _state = UpdateState.Preparing;

        public override void Initialize(BackgroundParameters parameters)
        {
            _parameters = parameters;
            _model = null;
            _state = UpdateState.Preparing;
        }

        public override void Update(SafeBackgroundData data)
        {
            SafeImage image = data.Image;
            if (_model == null)
            {
                Start(image);
            }

            _frameCount++;
            _lastTimestamp = image.Timestamp;
            double threshold = _parameters.Thresholds.ImageResolution + 90.0 * (1.0 - _parameters.Thresholds.Entry.Sensitivity);
            int learnEvery = Math.Max(1, (int)Math.Round(_parameters.LearningRate));
            double weight = 0;
            if (_frameCount % learnEvery == 0)
            {
                double seconds = (image.Timestamp - _lastLearnTimestamp) / (double)TimeSpan.TicksPerSecond;
                weight = _parameters.LearningTime > 0 ? Math.Min(1.0, seconds / _parameters.LearningTime) : 1.0;
                _lastLearnTimestamp = image.Timestamp;
            }

            for (int y = 0; y < _height; y++)
            {
                for (int x = 0; x < _width; x++)
                {
                    int offset = y * _stride + x * 3;
                    double difference = 0;
                    for (int channel = 0; channel < 3; channel++)
                    {
                        byte value = image[offset + channel];
                        difference = Math.Max(difference, Math.Abs(value - _model[offset + channel]));
                        _model[offset + channel] += (float)(weight * (value - _model[offset + channel]));
                    }

                    _foreground[y * _width + x] = difference > threshold ? (byte)255 : (byte)0;
                }
            }

            if ((_lastTimestamp - _firstTimestamp) / (double)TimeSpan.TicksPerSecond >= _parameters.LearningTime)
            {
                _state = UpdateState.Ready;
            }
        }

        public override UpdateState GetState()
        {
            return _state;
        }

        public override SafeBackgroundResult GetResult()
        {
            if (_model == null)
            {
                return null;
            }

            var background = new byte[_model.Length];
            for (int i = 0; i < background.Length; i++)
            {
                background[i] = (byte)Math.Round(_model[i]);
            }

            return new SafeBackgroundResult(new SafeImage(background, _width, _height, _stride, _lastTimestamp), (byte[])_foreground.Clone());
        }

        public override void Dispose()
        {
            _model = null;
            _foreground = null;
        }

        private void Start(SafeImage image)
        {
            _width = image.Width;
            _height = image.Height;
            _stride = image.Stride;
            _model = new float[_stride * _height];
            for (int i = 0; i < _model.Length; i++)
            {
                _model[i] = image[i];
            }

            _foreground = new byte[_width * _height];
            _firstTimestamp = image.Timestamp;
            _lastLearnTimestamp = image.Timestamp;
            _frameCount = 0;
            _state = UpdateState.Updating;
        }
    }
}
