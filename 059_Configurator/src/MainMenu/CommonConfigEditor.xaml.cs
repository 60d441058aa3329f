/*
 * Switches the editor between a wide and a narrow layout on each resize. Any width above 1350
 * pixels counts as wide. The handler sets the small-size flag on the view model and rebuilds two
 * application-wide Border styles from prebuilt padding and margin setters. The view model it
 * writes to is the one cached from the most recent DataContext change.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK.Themes;

namespace Configurator.MainMenu
{
	public partial class CommonConfigEditor
	{
		/// <summary>
		/// The comparison is strict, so a width of exactly 1350 still gets the small layout.
		/// </summary>
		private const int MinWidthForFullButtonsWidth = 1350;
		private CommonConfigEditorVm _vm;

		/// <summary>
		/// These setters are built once and reused by every style rebuilt on resize; the big ones
		/// serve wide layouts and the small ones narrow layouts.
		/// </summary>
		readonly Setter _bigPaddingSetter = new Setter(PaddingProperty, new Thickness(65, 25, 65, 25));
		readonly Setter _smallPaddingSetter = new Setter(PaddingProperty, new Thickness(15, 5, 5, 5));
		readonly Setter _bigMarginSetter = new Setter(MarginProperty, new Thickness(0, 5, 20, 10));
		readonly Setter _smallMarginSetter = new Setter(MarginProperty, new Thickness(0, 5, 0, 5));
		/// <summary>
		/// The blur variants set only a margin, with a zero top edge, and no border or padding
		/// values.
		/// </summary>
		readonly Setter _bigMarginSetterForBlur = new Setter(MarginProperty, new Thickness(0, 0, 20, 10));
		readonly Setter _smallMarginSetterForBlur = new Setter(MarginProperty, new Thickness(0, 0, 0, 5));

		internal CommonConfigEditor()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
			// The cast through as yields null when the new context is not a CommonConfigEditorVm,
			// and that null is cached as well.
			var vm = args.NewValue as CommonConfigEditorVm;
			_vm = vm;
		}

		private void CommonConfigEditor_OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// For example, a width of 1400 gives isBigSize true and IsSmallSize false, while 1350
			// gives IsSmallSize true.
			bool isBigSize = e.NewSize.Width > MinWidthForFullButtonsWidth;
			_vm.IsSmallSize = !isBigSize;

			// New Style objects are created on every resize because WPF seals a style once it is
			// in use, and a sealed style cannot take new setters.
			var whiteBorderStyle = new Style
			{
				TargetType = typeof(Border)
			};

			var whiteBorderStyleForBlur = new Style
			{
				TargetType = typeof(Border)
			};

			whiteBorderStyle.Setters.Add(new Setter(Border.CornerRadiusProperty, new CornerRadius(5)));
			whiteBorderStyle.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(1)));
			whiteBorderStyle.Setters.Add(new Setter(BorderBrushProperty, StyleDictionary.LightBrush));
			whiteBorderStyle.Setters.Add(new Setter(BackgroundProperty, StyleDictionary.WhiteBrush));
			whiteBorderStyle.Setters.Add(isBigSize ? _bigPaddingSetter : _smallPaddingSetter);
			whiteBorderStyle.Setters.Add(isBigSize ? _bigMarginSetter : _smallMarginSetter);

			whiteBorderStyleForBlur.Setters.Add(isBigSize ? _bigMarginSetterForBlur : _smallMarginSetterForBlur);

			// Replacing the resources by key lets elements that reference these keys dynamically
			// pick up the rebuilt styles.
			Application.Current.Resources["WhiteBorderStyle"] = whiteBorderStyle;
			Application.Current.Resources["WhiteBorderStyleForBlur"] = whiteBorderStyleForBlur;
		}
	}
}
