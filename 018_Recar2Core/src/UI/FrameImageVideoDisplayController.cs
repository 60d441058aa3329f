using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dalledor.Imaging;

namespace Recar2.Core.UI
{
    /// <summary>
    /// A channel's video window content: frames, and over them the name, the frame rate, the
    /// recognition stage and the last plate as the switches say; its context menu turns them.
    /// </summary>
    public sealed class FrameImageVideoDisplayController : ImageVideoDisplayController
    {
        private readonly FpsCounter _fps = new FpsCounter();
        private ContextMenuStrip _menu;

        public FrameImageVideoDisplayController(FrameImage image, KernelUIConfiguration configuration)
            : base(image)
        {
            Verify.Argument.IsNotNull(configuration, nameof(configuration));
            Image = image;
            image.Font = configuration.OverlayFont;
            image.OverlayColor = configuration.OverlayColor;
        }

        public new FrameImage Image { get; }

        public bool ShowRecognitionStage { get; set; }

        public bool ShowMotionData { get; set; }

        public bool ShowImageContrast { get; set; }

        public Rectangle ImageContrastBounds { get; set; }

        public OverlayVisibility VideoSourceWidgetsVisibility { get; set; } = OverlayVisibility.Request;

        public bool ShowContextMenu
        {
            get => _menu != null;
            set
            {
                if (value == ShowContextMenu)
                    return;
                _menu?.Dispose();
                _menu = value ? CreateMenu() : null;
                Image.ContextMenuStrip = _menu;
            }
        }

        protected override void OnFrame()
        {
            _fps.Increment();
        }

        protected override void AddOverlayLines(IList<string> lines)
        {
            if (Image.FPSVisible)
                lines.Add($"{_fps.Value} fps");
            if (ShowRecognitionStage && VideoChannel != null)
                lines.Add(VideoChannel.StateText);
        }

        private ContextMenuStrip CreateMenu()
        {
            var menu = new ContextMenuStrip();
            Add(menu, "Channel name", () => ShowChannelName, v => ShowChannelName = v);
            Add(menu, "Frame rate", () => Image.FPSVisible, v => Image.FPSVisible = v);
            Add(menu, "Video", () => ShowVideoStream, v => ShowVideoStream = v);
            Add(menu, "Recognition stage", () => ShowRecognitionStage, v => ShowRecognitionStage = v);
            Add(menu, "Recognized number", () => ShowRecognizedNumber, v => ShowRecognizedNumber = v);
            return menu;
        }

        private static void Add(ContextMenuStrip menu, string text, Func<bool> get, Action<bool> set)
        {
            var item = new ToolStripMenuItem(text) { CheckOnClick = true };
            menu.Opening += (s, e) => item.Checked = get();
            item.CheckedChanged += (s, e) => set(item.Checked);
            menu.Items.Add(item);
        }

        public override void Dispose()
        {
            base.Dispose();
            ShowContextMenu = false;
            _fps.Dispose();
        }
    }
}
