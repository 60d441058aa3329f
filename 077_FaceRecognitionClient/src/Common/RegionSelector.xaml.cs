/*
 * Dialog window where the user drags a rectangle over a video frame to choose a region, which is
 * kept in Value as fractions of the frame. The frame is shown with its longer side at 480 pixels.
 * Mouse handlers track the start and end points, and ReCalcValue turns them into fractions. Redraw
 * sizes grid rows and columns to place the selection and shows the margins as percentages. The
 * select button sets DialogResult to true and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MC = FaceRecognition.Client.Common;

namespace FaceRecognition.Client.Common
{
    public partial class RegionSelector : Window
    {
        private WriteableBitmap _wBmp;
        /// <summary>
        /// Selection in display pixels, while _value holds the same area as fractions; _value
        /// defaults to the whole frame.
        /// </summary>
        private Rect _rect = new Rect(0, 0, 0, 0);
        /// <summary>
        /// True from a mouse press inside the frame until the button is released.
        /// </summary>
        private bool _isExtending;
        private Point _startPoint;
        private Point _endPoint;
        private Rect _value = new Rect(0, 0, 1, 1);

        public Rect Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                Redraw();
            }
        }

        public RegionSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The longer side becomes 480 and the other is scaled by integer division: 1920x1080 gives
        /// 480x270, and 1000x1500 gives 320x480.
        /// </summary>
        public void SetCurrentFrame(BitmapSource bmp)
        {
            int w, h;
            if (bmp.PixelWidth >= bmp.PixelHeight)
            {
                w = 480;
                h = w * bmp.PixelHeight / bmp.PixelWidth;
            }
            else
            {
                h = 480;
                w = h * bmp.PixelWidth / bmp.PixelHeight;
            }
            CdFrame.Width = new GridLength(w, GridUnitType.Pixel);
            RdFrame.Height = new GridLength(h, GridUnitType.Pixel);
            Img.Source = bmp;
            Redraw();
        }

        private void Redraw()
        {
            // The selection is hidden only when both width and height are zero or less.
            if (_value.Width > 0 || _value.Height > 0)
            {
                // Fractions times display size: Left 0.25 on a 480-pixel width gives X 120.
                _rect = new Rect(_value.Left * CdFrame.Width.Value, _value.Top * RdFrame.Height.Value, _value.Width * CdFrame.Width.Value, _value.Height * RdFrame.Height.Value);

                // Columns 1, 2 and 3 are the left margin, the selection and the right margin; the
                // right margin is set to 0 when the selection passes the edge, so no negative
                // length is set.
                RectGrid.ColumnDefinitions[1].Width = new GridLength(_rect.X);
                RectGrid.ColumnDefinitions[2].Width = new GridLength(_rect.Width);
                if (CdFrame.Width.Value < _rect.Right)
                    RectGrid.ColumnDefinitions[3].Width = new GridLength(0);
                else
                    RectGrid.ColumnDefinitions[3].Width = new GridLength(CdFrame.Width.Value - _rect.Right);

                RectGrid.RowDefinitions[1].Height = new GridLength(_rect.Y);
                RectGrid.RowDefinitions[2].Height = new GridLength(_rect.Height);
                if (RdFrame.Height.Value < _rect.Bottom)
                    RectGrid.RowDefinitions[3].Height = new GridLength(0);
                else
                    RectGrid.RowDefinitions[3].Height = new GridLength(RdFrame.Height.Value - _rect.Bottom);

                // With X 0.25 and Width 0.5 the labels read 50% for the object, 25% left and 25%
                // right.
                TbObjX.Text = String.Format("{0:F0}%", _value.Width * 100);
                TbLeftX.Text = String.Format("{0:F0}%", _value.X * 100);
                TbRightX.Text = String.Format("{0:F0}%", (1.0 - _value.Right) * 100);

                TbObjY.Text = String.Format("{0:F0}%", _value.Height * 100);
                TbTopY.Text = String.Format("{0:F0}%", _value.Y * 100);
                TbBottomY.Text = String.Format("{0:F0}%", (1.0 - _value.Bottom) * 100);

                ShowExtend();
            }
            else
            {
                HideExtend();
            }
        }

        /// <summary>
        /// Expects Bgr24 pixels in the given stride. The bitmap and layout are rebuilt only when
        /// the frame size changes; at 96 dpi the bitmap's Width and Height equal its pixel counts,
        /// so comparing them to width and height works.
        /// </summary>
        public void SetCurrentFrame(byte[] pixels, int width, int height, int stride)
        {
            if (_wBmp == null || Math.Abs(_wBmp.Width - width) > 0.01 || Math.Abs(_wBmp.Height - height) > 0.01)
            {
                int w, h;
                if (width >= height)
                {
                    w = 480;
                    h = w * height / width;
                }
                else
                {
                    h = 480;
                    w = h * width / height;
                }
                CdFrame.Width = new GridLength(w, GridUnitType.Pixel);
                RdFrame.Height = new GridLength(h, GridUnitType.Pixel);
                _wBmp = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgr24, null);
                Img.Source = _wBmp;
                Redraw();
            }
            // Runs on every call, so a new frame of the same size only rewrites the existing
            // bitmap.
            _wBmp.WritePixels(new Int32Rect(0, 0, width, height), pixels, stride, 0);
        }

        private void HideExtend()
        {
            ObjRect.Visibility = Visibility.Hidden;
        }
        private void ShowExtend()
        {
            if (ObjRect.Visibility != Visibility.Visible)
                ObjRect.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Normalizes the dragged area by the display size. On a 480x270 display, start (100,50)
        /// and end (20,150) give rect (20,50,80,100) and value about (0.042, 0.185, 0.167, 0.370),
        /// because Scale multiplies both position and size.
        /// </summary>
        void ReCalcValue()
        {
            _rect.X = Math.Min(_startPoint.X, _endPoint.X);
            _rect.Y = Math.Min(_startPoint.Y, _endPoint.Y);
            _rect.Width = Math.Abs(_startPoint.X - _endPoint.X);
            _rect.Height = Math.Abs(_startPoint.Y - _endPoint.Y);

            _value = _rect;
            _value.Scale(1.0 / CdFrame.Width.Value, 1.0 / RdFrame.Height.Value);
        }

        private void BkgrRectMouseDown(object sender, MouseButtonEventArgs e)
        {
            _startPoint = e.GetPosition(BkgrRect);
            // A press at negative coordinates is ignored and starts no drag.
            if (_startPoint.X >= 0 && _startPoint.Y >= 0)
            {
                _endPoint = _startPoint;
                _isExtending = true;
                ReCalcValue();
                Redraw();
            }
        }

        private void BkgrRectMouseMove(object sender, MouseEventArgs e)
        {
            if (_isExtending)
            {
                var currentPosition = e.GetPosition(BkgrRect);
                // The pointer is held inside BkgrRect's bounds, so dragging outside it keeps the
                // selection at the edge.
                if (currentPosition.X < 0)
                    currentPosition.X = 0;
                if (currentPosition.Y < 0)
                    currentPosition.Y = 0;
                if (currentPosition.X > BkgrRect.ActualWidth)
                    currentPosition.X = BkgrRect.ActualWidth;
                if (currentPosition.Y > BkgrRect.ActualHeight)
                    currentPosition.Y = BkgrRect.ActualHeight;
                _endPoint = currentPosition;
                ReCalcValue();
                Redraw();
            }
        }

        private void BkgrRectMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Value keeps the last dragged rectangle after release.
            _isExtending = false;
        }

        private void BSelectClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult throws InvalidOperationException if the window was not
                // opened with ShowDialog; the catch lets Close still run.
                DialogResult = true;
            }
            catch (Exception) { }
            Close();
        }
    }
}
