using Gardalor.Email;
using GUISDK.Helpers;

namespace Gardalor.GUI.Mail
{
    /// <summary>The settings of one SMTP server as its dialog edits them; a new server when none is given.</summary>
    public class SmtpServerSettingsWindowViewModel : BaseViewModel
    {
        public SmtpServerSettingsWindowViewModel(SmtpServer server = null)
        {
            server = server ?? new SmtpServer();
            Host = server.Host;
            Port = server.Port;
            EnableSsl = server.EnableSsl;
            UserName = server.UserName;
            Password = server.Password;
        }

        public string Host
        {
            get => NotifyPropertyGet(() => Host);
            set => NotifyPropertySet(() => Host, value);
        }

        public int Port
        {
            get => NotifyPropertyGet(() => Port);
            set => NotifyPropertySet(() => Port, value);
        }

        public bool EnableSsl
        {
            get => NotifyPropertyGet(() => EnableSsl);
            set => NotifyPropertySet(() => EnableSsl, value);
        }

        public string UserName
        {
            get => NotifyPropertyGet(() => UserName);
            set => NotifyPropertySet(() => UserName, value);
        }

        public string Password
        {
            get => NotifyPropertyGet(() => Password);
            set => NotifyPropertySet(() => Password, value);
        }

        /// <summary>A new server with the dialog's settings.</summary>
        public SmtpServer GetSmtpServer()
        {
            return new SmtpServer { Host = Host, Port = Port, EnableSsl = EnableSsl, UserName = UserName, Password = Password };
        }
    }
}
