/*
 * Code-behind for a WPF editor of one thinning layer that exposes its days-and-hours child control
 * and its FPS text box, and restricts what can be typed into that box. Whenever keyboard focus
 * leaves the whole control, or the control is unloaded, it raises a bubbling UserControlLostFocus
 * routed event. On a focus exit it also pushes the FPS text into its binding source.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Configurator.TabCameras.TabArchive
{
	public partial class ArchiveThinningLayerSettingsEditor
	{
		public DayAndHourSetter DayAndHourSetter => DeepnessEditor;

		public event RoutedEventHandler UserControlLostFocus
		{
			add { AddHandler(UserControlLostFocusEvent, value); }
			remove { RemoveHandler(UserControlLostFocusEvent, value); }
		}

		public static readonly RoutedEvent UserControlLostFocusEvent = EventManager.RegisterRoutedEvent(
			nameof(UserControlLostFocus),
			RoutingStrategy.Bubble,
			typeof(RoutedEventHandler),
			typeof(ArchiveThinningLayerSettingsEditor));

		public TextBox FpsText => FpsTextBlock;

		public ArchiveThinningLayerSettingsEditor()
		{
			InitializeComponent();
			IsKeyboardFocusWithinChanged += OnIsKeyboardFocusWithinChanged;
			Unloaded += OnUnloaded;
		}

		private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
		{
			// Unloading raises the same event as a focus exit, so listeners still get a final
			// notification when the control is removed without losing focus first.
			RaiseEvent(new RoutedEventArgs(UserControlLostFocusEvent, this));
		}

		private void OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only a true-to-false change of IsKeyboardFocusWithin goes on, meaning focus moved
			// from somewhere inside the control to outside it.
			if (!(Convert.ToBoolean(e.OldValue) && !Convert.ToBoolean(e.NewValue)))
				return;

			RaiseEvent(new RoutedEventArgs(UserControlLostFocusEvent, this));
			
			var bindingExpression = FpsText.GetBindingExpression(TextBox.TextProperty);
			// Writes the FPS text to its source directly, whatever the binding's own update
			// trigger is; the null check covers a text box with no Text binding.
			bindingExpression?.UpdateSource();
		}

		private void FilterNumbersInTextBox(object sender, TextCompositionEventArgs e)
		{
			var wrongInput = new Regex("[0-9\\.]");

			var isMatch = wrongInput.IsMatch(e.Text);
			var isToLarge = FpsText.Text.Length > 5;
			var twoDotsInThisText = e.Text.Contains(".") && FpsText.Text.Contains(".");

			// Input passes only if it contains a digit or dot and is not a second dot, and the
			// existing text has at most 5 characters; for example, with "12.345" (6 characters)
			// any further keystroke is rejected.
			e.Handled = !isMatch || isToLarge || twoDotsInThisText;
		}
	}
}
