/*
 * Opens the SMTP server settings dialog, empty for a new server or filled from an existing one,
 * and returns the entered server.
 */
using Gardalor.Email;
using Gardalor.GUI;
using Gardalor.GUI.Mail;
using System.Windows;

namespace Configurator.TabAutomation.TabSchedule
{
	internal class SmtpServerProvider
	{
		public SmtpServer CreateServer()
		{
			var model = new SmtpServerSettingsWindowViewModel(null);
			var window = new SmtpServerSettingsWindow( model )
			{
				DataContext = model
			};

			var result = window.ShowDialog();
		   
			// Clears any visual effect left on the active window once the modal dialog has closed.
			var activeWindow = GUIcommon.FindActiveWindow();
			if( activeWindow != null )
				activeWindow.Effect = null;

			var newServer = new SmtpServer();

			if( result == true )
			{
				newServer = model.GetSmtpServer();
			}

			return newServer;
		}

		public SmtpServer EditServer( SmtpServer server )
		{
			var model = new SmtpServerSettingsWindowViewModel( server );
			var window = new SmtpServerSettingsWindow( model )
			{
				DataContext = model
			};

			var result = window.ShowDialog();

			var activeWindow = GUIcommon.FindActiveWindow();
			if( activeWindow != null )
				activeWindow.Effect = null;

			// An unconfirmed dialog yields a new default SmtpServer, not the server that was
			// passed in.
			var newServer = new SmtpServer();

			if( result == true )
			{
				newServer = model.GetSmtpServer();
			}

			return newServer;
		}
	}
}
