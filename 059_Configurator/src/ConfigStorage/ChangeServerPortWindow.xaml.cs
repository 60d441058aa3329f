/*
 * Code-behind for a modal dialog that exposes the entered port text and the OK and Cancel commands
 * as dependency properties, so the XAML can bind to them. The constructor wires the commands to
 * set DialogResult, which closes a window opened with ShowDialog and returns true or false to the
 * caller. The caller then reads PortStr.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor.GUI;

#nullable enable

namespace Configurator.ConfigStorage
{
	/// <summary>
	/// Логика взаимодействия для ChangeServerPortWindow.xaml
	/// </summary>
	public partial class ChangeServerPortWindow
	{
		public string PortStr
		{
			get { return (string)GetValue(PortStrProperty); }
			set { SetValue(PortStrProperty, value); }
		}

		/// <summary>
		/// The default is an empty string, so PortStr starts as empty text rather than null.
		/// </summary>
		public static readonly DependencyProperty PortStrProperty = DependencyProperty.Register(
			nameof(PortStr), typeof(string), typeof(ChangeServerPortWindow), new PropertyMetadata(""));

		public ICommand? OkCommand
		{
			get { return (ICommand)GetValue(OkCommandProperty); }
			set { SetValue(OkCommandProperty, value); }
		}

		public static readonly DependencyProperty OkCommandProperty = DependencyProperty.Register(
			nameof(OkCommand), typeof(ICommand), typeof(ChangeServerPortWindow), new PropertyMetadata(null));

		public ICommand? CancelCommand
		{
			get { return (ICommand)GetValue(CancelCommandProperty); }
			set { SetValue(CancelCommandProperty, value); }
		}

		public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
			nameof(CancelCommand), typeof(ICommand), typeof(ChangeServerPortWindow), new PropertyMetadata(null));

		public ChangeServerPortWindow()
		{
			InitializeComponent();

			// Both commands ignore their parameter and only set DialogResult.
			OkCommand = new RelayCommand((o) => { DialogResult = true; });
			CancelCommand = new RelayCommand((o) => { DialogResult = false; });
		}
	}
}
