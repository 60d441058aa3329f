using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace GUISDK.Controls
{
    /// <summary>
    /// Lets the user draw a rectangle over the channel's live video (frames come through
    /// OnNewFrameCame). Value is the rectangle as fractions of the frame; the dialog's result is true
    /// when it was closed with its button.
    /// </summary>
    public class SizeSetterWindow : Window
    {
        private readonly Image _frame = new Image { Stretch = Stretch.Fill };
        private readonly Canvas _canvas = new Canvas { Width = 640, Height = 480, Background = Brushes.Black, ClipToBounds = true };
        private readonly Rectangle _rectangle = new Rectangle { Stroke = Brushes.DodgerBlue, StrokeThickness = 2 };
        private readonly TextBlock _help = new TextBlock { TextWrapping = TextWrapping.Wrap };
        private readonly TextBlock _values = new TextBlock();
        private readonly Button _close = new Button { MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true };
        private WriteableBitmap _bitmap;
        private Point? _dragStart;
        private Rect _value;

        public SizeSetterWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _frame.Width = _canvas.Width;
            _frame.Height = _canvas.Height;
            _canvas.Children.Add(_frame);
            _canvas.Children.Add(_rectangle);
            _canvas.MouseLeftButtonDown += (sender, args) => _dragStart = args.GetPosition(_canvas);
            _canvas.MouseMove += (sender, args) =>
            {
                if (_dragStart.HasValue && args.LeftButton == MouseButtonState.Pressed)
                    SetValueFromCanvas(new Rect(_dragStart.Value, args.GetPosition(_canvas)));
            };
            _canvas.MouseLeftButtonUp += (sender, args) => _dragStart = null;
            _close.Click += (sender, args) => DialogResult = true;

            var panel = new DockPanel { Margin = new Thickness(5) };
            DockPanel.SetDock(_help, Dock.Top);
            DockPanel.SetDock(_close, Dock.Bottom);
            DockPanel.SetDock(_values, Dock.Bottom);
            panel.Children.Add(_help);
            panel.Children.Add(_close);
            panel.Children.Add(_values);
            panel.Children.Add(_canvas);
            Content = panel;
        }

        /// <summary>The text of the button that closes the dialog with the rectangle.</summary>
        public string CloseDialogName
        {
            get => _close.Content as string;
            set => _close.Content = value;
        }

        public string HelpText
        {
            get => _help.Text;
            set => _help.Text = value;
        }

        /// <summary>Whether the rectangle's fractions are shown under the video.</summary>
        public bool IsNeedShowRectValues
        {
            get => _values.Visibility == Visibility.Visible;
            set => _values.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>The rectangle as fractions (0..1) of the frame's width and height.</summary>
        public Rect Value
        {
            get => _value;
            set
            {
                _value = value;
                Canvas.SetLeft(_rectangle, value.X * _canvas.Width);
                Canvas.SetTop(_rectangle, value.Y * _canvas.Height);
                _rectangle.Width = value.Width * _canvas.Width;
                _rectangle.Height = value.Height * _canvas.Height;
                _values.Text = string.Format("{0:0.00}; {1:0.00}; {2:0.00} x {3:0.00}", value.X, value.Y, value.Width, value.Height);
            }
        }

        /// <summary>A 24-bit BGR frame of the channel, shown under the rectangle.</summary>
        public void OnNewFrameCame(int width, int height, int offset, int stride, byte[] pixels, int bpp)
        {
            if (_bitmap == null || _bitmap.PixelWidth != width || _bitmap.PixelHeight != height)
            {
                _bitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgr24, null);
                _frame.Source = _bitmap;
            }
            _bitmap.WritePixels(new Int32Rect(0, 0, width, height), pixels, stride, offset);
        }

        private void SetValueFromCanvas(Rect onCanvas)
        {
            onCanvas.Intersect(new Rect(0, 0, _canvas.Width, _canvas.Height));
            if (onCanvas.IsEmpty)
                return;
            Value = new Rect(onCanvas.X / _canvas.Width, onCanvas.Y / _canvas.Height, onCanvas.Width / _canvas.Width, onCanvas.Height / _canvas.Height);
        }
    }
}
