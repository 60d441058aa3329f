/*
 * Opens a fixed 640 by 480 styled window that is centered on screen, owned by the active window
 * and cannot be resized. It shows either the system permissions editor or the object and channel
 * editor, bound to the view model it is given, and later closes it on request. The window is shown
 * modeless, and only the most recently opened one is kept in _wnd, so CloseWindow acts on that one
 * alone.
 */
using Gardalor.GUI;

namespace Configurator.TabPermissions
{
	internal class McStyledWindowCreator
	{
		private GUISDK.Controls.McStyledWindow _wnd;

		/// <summary>
		/// _wnd is assigned only by the ShowWindow overloads, so this must follow a ShowWindow
		/// call.
		/// </summary>
		public void CloseWindow()
		{
			_wnd.Close();
		}

		public void ShowWindow(SystemPermissionsEditorVm dataContext)
		{
			var view = new SystemPermissionsEditor { DataContext = dataContext };

			_wnd = new GUISDK.Controls.McStyledWindow
			{
				Width = 640,
				Height = 480,
				ResizeMode = System.Windows.ResizeMode.NoResize,
				WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
				Content = view,
				Title = Localization.Strings.Configurator.PermissionsEditor.EditingSystemRigthsHeader,
				Owner = GUIcommon.FindActiveWindow(),
			};

			_wnd.SetValue(GUISDK.Styles.WindowStyleDependencyObject.MinimizeEnabledProperty, false);
			_wnd.Show();
		}



		public void ShowWindow(GroupsPermissionsToOneChannelEditorVm dataContext)
		{
			var view = new ObjectsAndChannelsEditor { DataContext = dataContext };

			_wnd = new GUISDK.Controls.McStyledWindow
			{
				Width = 640,
				Height = 480,
				ResizeMode = System.Windows.ResizeMode.NoResize,
				WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
				Content = view,
				Title = Localization.Strings.Configurator.PermissionsEditor.EditingCameraRigthsHeader,
				Owner = GUIcommon.FindActiveWindow(),
			};

			_wnd.SetValue(GUISDK.Styles.WindowStyleDependencyObject.MinimizeEnabledProperty, false);
			_wnd.Show();
		}
	}
}
