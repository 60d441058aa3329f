using System;
using System.Collections.Generic;
using Dalledor.Imaging;
using Image = Dalledor.Imaging.Image;

namespace Recar2.Core.UI
{
    /// <summary>Shows a channel's frames in a picture control, with the channel's name and its last plate written over them.</summary>
    public class ImageVideoDisplayController : IDisposable
    {
        private IVideoChannel _videoChannel;
        private string _lastNumber;

        public ImageVideoDisplayController(Image image)
        {
            Verify.Argument.IsNotNull(image, nameof(image));
            Image = image;
        }

        public Image Image { get; }

        public bool ShowChannelName { get; set; } = true;

        public bool ShowVideoStream { get; set; } = true;

        public bool ShowRecognizedNumber { get; set; } = true;

        public IVideoChannel VideoChannel
        {
            get => _videoChannel;
            set
            {
                if (_videoChannel != null)
                {
                    _videoChannel.MatrixUpdated -= OnMatrixUpdated;
                    _videoChannel.NumberRecognized -= OnNumberRecognized;
                }
                _videoChannel = value;
                if (_videoChannel != null)
                {
                    _videoChannel.MatrixUpdated += OnMatrixUpdated;
                    _videoChannel.NumberRecognized += OnNumberRecognized;
                }
                UpdateOverlay();
            }
        }

        protected virtual void OnFrame()
        {
        }

        protected virtual void AddOverlayLines(IList<string> lines)
        {
        }

        protected void UpdateOverlay()
        {
            var lines = new List<string>();
            if (ShowChannelName && _videoChannel != null)
                lines.Add(_videoChannel.ChannelName);
            if (ShowRecognizedNumber && _lastNumber != null)
                lines.Add(_lastNumber);
            AddOverlayLines(lines);
            lock (Image.OverlayLines)
            {
                Image.OverlayLines.Clear();
                foreach (var line in lines)
                    Image.OverlayLines.Add(line);
            }
        }

        private void OnMatrixUpdated(object sender, ChannelMatrixUpdatedEventArgs e)
        {
            OnFrame();
            UpdateOverlay();
            if (!ShowVideoStream)
                return;
            var color = e.ColorMatrix;
            if (color == null && e.Matrix != null)
            {
                color = new ColorMatrix();
                e.Matrix.CopyTo(color);
            }
            if (color != null && color.Width > 0)
                Image.SetBitmap(color.CreateBitmap());
        }

        private void OnNumberRecognized(object sender, RecognizedEventArgs e)
        {
            _lastNumber = $"{e.Decision.Plate.Number} {DateTime.Now:HH:mm:ss}";
            UpdateOverlay();
        }

        public virtual void Dispose()
        {
            VideoChannel = null;
        }
    }
}
