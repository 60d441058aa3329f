/*
 * Holds a WPF user control whose layout is defined in XAML. The constructor calls
 * InitializeComponent, which loads the markup resource once; the _contentLoaded flag makes any
 * later call return at once.
 */
namespace Configurator.TabCameras.TabConnection
{
	public class ThermalCameraSettingsControl : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector
	{
		public ThermalCameraSettingsControl()
		{
			this.InitializeComponent();
		}

		[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			global::System.Uri resourceLocator = new global::System.Uri("/BraroNex;component/tabcameras/tabconnection/thermalsettings/thermalcamerasettingscontrol.xaml", global::System.UriKind.Relative);
			global::System.Windows.Application.LoadComponent(this, resourceLocator);
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			// Connect binds no named elements or handlers to fields. It only marks the content as
			// loaded.
			this._contentLoaded = true;
		}

		private bool _contentLoaded;
	}
}
