/*
 * WPF control for entering an archive depth in days as a number, bound two-way through the Current
 * dependency property. Text typed in the Days box is parsed with commas treated as dots and pushed
 * into Current, and external changes to Current are written back as text. A negative Current, -1
 * by default, is used as "no value". The _initialized flag stops text written by the code from
 * being parsed again as user input. A bubbling UserControlLostFocus event is raised when focus
 * leaves the control.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor.GUI;

namespace Configurator.TabCameras.TabArchive
{
	public partial class DayAndHourSetter
	{
		public event RoutedEventHandler UserControlLostFocus
		{
			add { AddHandler(UserControlLostFocusEvent, value); }
			remove { RemoveHandler(UserControlLostFocusEvent, value); }
		}

		public static readonly DependencyProperty MinProperty = DependencyProperty.Register(
			"Min",
			typeof(double),
			typeof(DayAndHourSetter),
			new FrameworkPropertyMetadata(
				-1.0,
				FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty MaxProperty = DependencyProperty.Register(
			"Max",
			typeof(double),
			typeof(DayAndHourSetter),
			new FrameworkPropertyMetadata(
				-1.0,
				FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty CurrentProperty =
			DependencyProperty.Register(
				nameof(Current), typeof(double),
				typeof(DayAndHourSetter),
				new FrameworkPropertyMetadata(
					-1.0,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					OnCurrentPropertyChanged));

		public static readonly RoutedEvent UserControlLostFocusEvent = EventManager.RegisterRoutedEvent(
			nameof(UserControlLostFocus),
			RoutingStrategy.Bubble,
			typeof(RoutedEventHandler),
			typeof(DayAndHourSetter));

		public double Min
		{
			get { return (double) GetValue(MinProperty); }
			set { SetValue(MinProperty, value); }
		}

		public double Max
		{
			get { return (double)GetValue(MaxProperty); }
			set { SetValue(MaxProperty, value); }
		}

		public double Current
		{
			get { return (double)GetValue(CurrentProperty); }
			set { SetValue(CurrentProperty, value); }
		}

		private bool _initialized;

		public DayAndHourSetter()
		{
			InitializeComponent();
			IsKeyboardFocusWithinChanged += OnIsKeyboardFocusWithinChanged;
		}

		private static void OnCurrentPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var dayAndHourControl = (DayAndHourSetter)obj;
			var newValue = (double)args.NewValue;
			// Negative values, including the -1 "no value", leave the text box unchanged.
			if (newValue < 0)
				return;

			// Raising _initialized around the text write makes InputBase_OnValueChanged return at
			// once, so setting the text does not parse it and assign Current again.
			dayAndHourControl._initialized = true;
			dayAndHourControl.Current = newValue;
			var valueText = newValue.ToString(CultureInfo.InvariantCulture);
			dayAndHourControl.Days.Text = valueText;
			dayAndHourControl._initialized = false;
		}

		private void DayAndHourSetter_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.OemMinus)
			{
				// Blocks the minus key so negative numbers cannot be typed directly.
				e.Handled = true;
			}
		}

		private void InputBase_OnValueChanged(object sender, TextChangedEventArgs textChangedEventArgs)
		{
			var element = sender as FilteredTextBox;
			if (element == null || _initialized)
				return;
			
			if (Days.Text == string.Empty)
			{
				// An empty box means no value, so Current goes to -1 rather than 0.
				Current = -1;
			}
			else
			{
				if (Days.Text.Length > 0)
				{
					var lastChar = Days.Text[Days.Text.Length - 1];
					// A trailing separator is left unparsed until more digits follow, so "2." does
					// not commit 2 while the user is still typing "2.5".
					if (lastChar == '.' || lastChar == ',')
						return;
				}

				double val;
				// Commas are turned into dots before parsing with the invariant culture; if parsing
				// fails, val stays 0.
				double.TryParse(Days.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out val);

				if (val < 0)
				{
					// A negative parse result resets the text to "0" while _initialized suppresses
					// this handler, then stores 0.
					_initialized = true;
					element.Text = "0";
					_initialized = false;
					val = 0;
				}


					Current = val;
				

			}
		}

		private void InputBase_OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if ((sender is FilteredTextBox) && !_initialized)
			{
				double val;
				// Unlike the change handler, an empty or unparsable text here leaves val at 0, so
				// Current becomes 0 rather than -1; a trailing separator such as "2." is parsed as
				// 2.
				double.TryParse(Days.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out val);

				Current = val;
			}
		}

		private void OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var oldFocusWithin = Convert.ToBoolean(e.OldValue);
			var newFocusWithin = Convert.ToBoolean(e.NewValue);

			// The event is raised only on the true-to-false transition, when focus moves from
			// inside the control to outside it.
			if (!(oldFocusWithin && !newFocusWithin))
				return;

			RaiseEvent(new RoutedEventArgs(UserControlLostFocusEvent, this));
		}
	}
}
