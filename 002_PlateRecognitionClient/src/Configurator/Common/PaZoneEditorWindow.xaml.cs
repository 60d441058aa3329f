/*
 * Lets the user draw rectangular zones over a live video frame and hands them back as fractions of
 * a 640×480 canvas. Incoming frames are copied into a shared bitmap unless playback is paused.
 * Setting ValueZones redraws the stored zones as bordered overlays, each with a remove button.
 * Pressing, moving and releasing the left button on the canvas drags out a temporary rectangle,
 * which becomes a zone if it is big enough. On submit, every overlay on the canvas is turned back
 * into clamped, normalized rectangles in _zones, and the window closes with a true dialog result.
 */
namespace PlateRecognition.Client.Configurator.Common
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using Gardalor.GUI;
	using GUISDK.Themes;

	internal partial class PaZoneEditorWindow
	{
		#region Fields

		/// <summary>
		/// Frame target shown by frameRender3; it is recreated whenever the incoming frame size
		/// changes.
		/// </summary>
		private WriteableBitmap _wBmp;

		/// <summary>
		/// Minimum side length, in canvas units, that a dragged rectangle needs to become a zone.
		/// </summary>
		private const int BorderOffset = 20;

		/// <summary>
		/// Set by the play/pause command; while true, incoming frames are dropped.
		/// </summary>
		private bool _paused;

		private readonly Brush _blueBrush;

		private readonly System.Windows.Shapes.Path _closeImage;

		/// <summary>
		/// Rubber-band preview rectangle that exists only between mouse down and mouse up.
		/// </summary>
		private Border _tempBorder;

		/// <summary>
		/// Becomes true only on submit, so closing the window any other way gives a false dialog
		/// result.
		/// </summary>
		private bool _enableClose;

		/// <summary>
		/// Drag anchor point, clamped to the canvas on mouse down.
		/// </summary>
		private readonly Element _current = new Element();

		#endregion

		#region Methods

		public PaZoneEditorWindow()
		{
			InitializeComponent();

			_playPauseCommand = new RelayCommand(PlayPauseStatusChange, o => true);

			DataContext = this;

			_blueBrush = StyleDictionary.BlueBrush;
			_closeImage = new System.Windows.Shapes.Path
			{
				Data = Application.Current.FindResource("Close19Px") as PathGeometry,
			};
		}

		/// <summary>
		/// Обработчик событий по кадрам
		/// </summary>
		public void OnNewFrameCame(
			int width, int height, int offset, int stride, byte[] pixels, int bpp
		)
		{
			if (_paused) return;

			// The bitmap is rebuilt only when the size differs; the tolerance avoids comparing
			// doubles exactly. The new bitmap is always Bgr24 at 96 DPI and is shown at a fixed
			// 640×480 whatever the frame size.
			if (_wBmp == null || Math.Abs(_wBmp.Width - width) > .001 || Math.Abs(_wBmp.Height - height) > .001)
			{
				_wBmp = new WriteableBitmap(
					width, height, 96, 96, PixelFormats.Bgr24, null
				);
				frameRender3.Width = 640;
				frameRender3.Height = 480;
				frameRender3.Source = _wBmp;
				TextBlockNoConnection.Visibility = Visibility.Collapsed;
			}

			// Copies the whole frame; stride is the source row length in bytes and offset is the
			// start index within pixels.
			_wBmp.WritePixels(new Int32Rect(0, 0, width, height), pixels, stride, offset);
		}

		#region ( Работа с другими зонами )

		/// <summary>
		/// Отрисовка парковочных зон
		/// </summary>
		private void DrawZones(int width, int height)
		{
			// Borders are collected first so that removing them does not shift the indexes being
			// walked. Only Border children are cleared, so other canvas content stays.
			var borders = new List<Border>();
			for (var i = 0; i < canvas.Children.Count; i++)
			{
				if (canvas.Children[i] is Border border)
				{
					borders.Add(border);
				}
			}

			foreach (var border in borders)
			{
				canvas.Children.Remove(border);
			}

			// Zones hold fractions, so a zone of (0.25, 0.5, 0.5, 0.25) on 640×480 becomes a
			// 320×120 border at (160, 240).
			foreach (var zone in _zones)
			{
				var border = new Border
				{
					Width = zone.Width * width,
					Height = zone.Height * height,
					BorderThickness = new Thickness(1),
					BorderBrush = _blueBrush,
				};

				var grid = new Grid();
				border.Child = grid;

				var rect = new System.Windows.Shapes.Rectangle
				{
					Fill = _blueBrush,
					Opacity = .1,
					Stroke = _blueBrush,
					StrokeThickness = 2,
				};
				grid.Children.Add(rect);

				// The button's Tag points at its own border, so RemoveBtnClick can remove the
				// whole overlay.
				var btn = new Button
				{
					Width = 15,
					Height = 15,
					Content = new System.Windows.Shapes.Path { Data = _closeImage.Data },
					HorizontalAlignment = HorizontalAlignment.Right,
					VerticalAlignment = VerticalAlignment.Top,
					Tag = border,
				};
				btn.Click += RemoveBtnClick;
				grid.Children.Add(btn);

				Canvas.SetLeft(border, zone.Left * width);
				Canvas.SetTop(border, zone.Top * height);
				canvas.Children.Add(border);
			}
		}

		private void RemoveBtnClick(
			object sender, RoutedEventArgs e
		)
		{
			// Taking the border off the canvas is enough to drop the zone, because SaveChanges
			// rebuilds _zones from the canvas children.
			canvas.Children.Remove(((FrameworkElement)sender).Tag as UIElement);

			if (sender == null) return;
			((Button)sender).Content = null;
			(sender as Button).Click -= RemoveBtnClick;
		}

		private void BtSubmitClick(
			object sender, RoutedEventArgs e
		)
		{
			// Set before Close so that WindowClosing reports success.
			_enableClose = true;
			SaveChanges();
			Close();
		}

		private void SaveChanges()
		{
			var borders = new List<Border>();
			for (var i = 0; i < canvas.Children.Count; i++)
			{
				if (canvas.Children[i] is Border border)
				{
					borders.Add(border);
				}
			}

			// _zones is rebuilt entirely from what is on the canvas, so removed overlays disappear
			// and new ones are added.
			_zones.Clear();
			foreach (var border in borders)
			{
				// TransformBounds maps the placed rectangle through the border's RenderTransform;
				// with an identity transform it is unchanged.
				var rect = border.RenderTransform.TransformBounds(
					new Rect(
						Canvas.GetLeft(border),
						Canvas.GetTop(border),
						border.Width,
						border.Height
					)
				);

				double left, width;
				// Each axis is clamped to the canvas. A border at X = -10 with width 100 gives
				// left 0 and width 90; one at X = 600 with width 100 on a 640-wide canvas gives
				// width 40.
				if (rect.X < 0)
				{
					left = 0;
					width = rect.Width + rect.X;
				}
				else if (rect.Right > canvas.Width)
				{
					left = rect.X;
					width = rect.Width - (rect.Right - canvas.Width);
				}
				else
				{
					left = rect.X;
					width = rect.Width;
				}

				double top, height;
				if (rect.Y < 0)
				{
					top = 0;
					height = rect.Height + rect.Y;
				}
				else if (rect.Bottom > canvas.Height)
				{
					top = rect.Y;
					height = rect.Height - (rect.Bottom - canvas.Height);
				}
				else
				{
					top = rect.Y;
					height = rect.Height;
				}

				// Stored as fractions of the canvas size, the same form DrawZones expects.
				_zones.Add(
					new Rect(
						left / canvas.Width,
						top / canvas.Height,
						width / canvas.Width,
						height / canvas.Height
					)
				);
			}
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Команда управления play/pause
		/// </summary>
		public ICommand PlayPauseCommand => _playPauseCommand;
		private readonly ICommand _playPauseCommand;

		/// <summary>
		/// Список парковочных зон
		/// </summary>
		public List<Rect> ValueZones
		{
			get => _zones;
			set
			{
				// A null value becomes an empty list. The canvas is fixed at 640×480 before
				// drawing so the fractions scale to that size.
				_zones = value ?? new List<Rect>(20);

				canvas.Width = 640;
				canvas.Height = 480;
				DrawZones(640,480);
			}
		}
		private List<Rect> _zones = new List<Rect>(20);

		#endregion

		#region Events

		private void WindowClosing(
			object sender, CancelEventArgs e
		)
		{
			DialogResult = _enableClose;
		}

		private void PlayPauseStatusChange(object sender)
		{
			// The command parameter must be a bool; true pauses the video.
			var isStop = (bool)sender;
			_paused = isStop;
		}

		#region ( Создание зоны )

		private void PaZoneEditorWindow_OnMouseMove(
			object sender, MouseEventArgs e
		)
		{
			// Resizes only while a drag started on mouse down is active.
			if (e.LeftButton == MouseButtonState.Pressed && _tempBorder != null)
			{
				var currentPointX = Mouse.GetPosition(canvas).X;
				var currentPointY = Mouse.GetPosition(canvas).Y;

				// The pointer is clamped to the canvas in the same way as the anchor.
				if (currentPointX < 0) currentPointX = 0;
				if (currentPointY < 0) currentPointY = 0;

				if (currentPointX > canvas.ActualWidth) currentPointX = canvas.ActualWidth;
				if (currentPointY > canvas.ActualHeight) currentPointY = canvas.ActualHeight;

				// The rectangle is normalized to run from the smaller to the larger coordinate:
				// dragging from X = 100 to X = 40 places it at 40 with width 60.
				if (currentPointX >= _current.X)
				{
					Canvas.SetLeft(_tempBorder, _current.X);
					_tempBorder.Width = Math.Abs(currentPointX - _current.X);
				}
				else
				{
					Canvas.SetLeft(_tempBorder, currentPointX);
					_tempBorder.Width = Math.Abs(currentPointX - _current.X);
				}

				if (currentPointY >= _current.Y)
				{
					Canvas.SetTop(_tempBorder, _current.Y);
					_tempBorder.Height = Math.Abs(currentPointY - _current.Y);
				}
				else
				{
					Canvas.SetTop(_tempBorder, currentPointY);
					_tempBorder.Height = Math.Abs(currentPointY - _current.Y);
				}
			}
		}

		private void PaZoneEditorWindow_OnMouseLeftButtonUp(
			object sender, MouseButtonEventArgs e
		)
		{
			// Releases the mouse capture taken on mouse down.
			Mouse.Capture(null);
			OnMouseLeftButtonUp(e);

			if (_tempBorder != null)
			{
				// The preview is always discarded; a separate border is built below if the drag
				// was big enough.
				canvas.Children.Remove(_tempBorder);
				_tempBorder = null;
			}

			var currentPointX = Mouse.GetPosition(canvas).X;
			var currentPointY = Mouse.GetPosition(canvas).Y;

			if (currentPointX < 0) currentPointX = 0;
			if (currentPointY < 0) currentPointY = 0;

			if (currentPointX > canvas.ActualWidth) currentPointX = canvas.ActualWidth;
			if (currentPointY > canvas.ActualHeight) currentPointY = canvas.ActualHeight;

			var widthSide = Math.Abs(currentPointX - _current.X);
			var heightSide = Math.Abs(currentPointY - _current.Y);

			// A drag under BorderOffset on either side adds no zone, and neither does a plain
			// click; a 50×15 drag is dropped.
			if (widthSide < BorderOffset || heightSide < BorderOffset) return;

			var border = new Border
			{
				Width = widthSide,
				Height = heightSide,
				BorderThickness = new Thickness(1),
				BorderBrush = _blueBrush,
			};

			var grid = new Grid();
			border.Child = grid;

			var rect = new System.Windows.Shapes.Rectangle
			{
				Fill = _blueBrush,
				Opacity = .1,
				Stroke = _blueBrush,
				StrokeThickness = 2,
			};
			grid.Children.Add(rect);

			var btn = new Button
			{
				Width = 15,
				Height = 15,
				Content = new System.Windows.Shapes.Path { Data = _closeImage.Data },
				HorizontalAlignment = HorizontalAlignment.Right,
				VerticalAlignment = VerticalAlignment.Top,
				Tag = border
			};
			btn.Click += RemoveBtnClick;
			grid.Children.Add(btn);

			// Same normalization as during the drag, so the final zone matches the last preview.
			if (currentPointX >= _current.X)
			{
				Canvas.SetLeft(border, _current.X);
				border.Width = Math.Abs(currentPointX - _current.X);
			}
			else
			{
				Canvas.SetLeft(border, currentPointX);
				border.Width = Math.Abs(currentPointX - _current.X);
			}

			if (currentPointY >= _current.Y)
			{
				Canvas.SetTop(border, _current.Y);
				border.Height = Math.Abs(currentPointY - _current.Y);
			}
			else
			{
				Canvas.SetTop(border, currentPointY);
				border.Height = Math.Abs(currentPointY - _current.Y);
			}

			canvas.Children.Add(border);

			canvas.Cursor = Cursors.Arrow;
		}

		private void PaZoneEditorWindow_OnMouseLeftButtonDown(
			object sender, MouseButtonEventArgs e
		)
		{
			OnMouseLeftButtonDown(e);

			_current.X = Mouse.GetPosition(canvas).X;
			_current.Y = Mouse.GetPosition(canvas).Y;

			// Capturing the mouse on the sender keeps move and up events arriving even when the
			// pointer leaves it.
			_source = (UIElement)sender;

			Mouse.Capture(_source);

			if (_current.X < 0) _current.X = 0;
			if (_current.Y < 0) _current.Y = 0;

			if (_current.X > canvas.ActualWidth) _current.X = canvas.ActualWidth;
			if (_current.Y > canvas.ActualHeight) _current.Y = canvas.ActualHeight;

			// The preview starts at zero size; MinWidth and MinHeight keep its rendered size at
			// least 1 until the first move.
			_tempBorder = new Border
			{
				Width = 0,
				Height = 0,
				MinHeight = 1,
				MinWidth = 1,
				BorderThickness = new Thickness(1),
				BorderBrush = _blueBrush
			};

			var grid = new Grid();
			_tempBorder.Child = grid;

			var rect = new System.Windows.Shapes.Rectangle
			{
				Fill = _blueBrush,
				Opacity = .1,
				Stroke = _blueBrush,
				StrokeThickness = 2,
			};
			grid.Children.Add(rect);

			Canvas.SetTop(_tempBorder, _current.Y);
			Canvas.SetLeft(_tempBorder, _current.X);

			canvas.Children.Add(_tempBorder);
		}

		/// <summary>
		/// Element that holds mouse capture during a drag.
		/// </summary>
		private UIElement _source;

		#endregion

		#endregion
	}
}
