/*
 * A dialog body offering three choices: append, delete or cancel. Each button stores its choice in
 * UserClickedButton and then closes the Window hosting the control, so the caller reads that field
 * after the window closes; it stays None if the window is closed any other way. Delete needs a
 * confirmation whose text the caller supplies through DeleteWarningText.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor.GUI;
using GUISDK.Helpers;


namespace Configurator.TabServers
{
    public partial class LogicDriveConflictResolver : UserControl
    {
        private readonly GUISDK.IUserInteractiveService _userInteractiveService;

        public enum ClickedButton
        {
            None,
            Append,
            Delete,
            Cancel
        }

        public ClickedButton UserClickedButton;
        /// <summary>
        /// Delete works only when this is set; it is also the text of the confirmation question.
        /// </summary>
        public string DeleteWarningText;

        public string DescriptionText
        {
            get
            {
                return Description.Text;
            }
            set
            {
                Description.Text = value;
            }
        }

        public LogicDriveConflictResolver(GUISDK.IUserInteractiveService userInteractiveService)
        {
            InitializeComponent();

            _userInteractiveService = userInteractiveService;
        }

        private void AppendToArchive_Click(object sender, RoutedEventArgs e)
        {
            UserClickedButton = ClickedButton.Append;
            this.FindAncestor<Window>().Close();
        }


        private void DeleteArchive_Click(object sender, RoutedEventArgs e)
        {
            // With no warning text, or if the user declines, the click does nothing and the window
            // stays open.
            if(!string.IsNullOrEmpty(DeleteWarningText) && _userInteractiveService.GetUserConfirmation(DeleteWarningText))
            {
                UserClickedButton = ClickedButton.Delete;
                this.FindAncestor<Window>().Close();
            }
        }

        private void CancelArchive_Click(object sender, RoutedEventArgs e)
        {
            UserClickedButton = ClickedButton.Cancel;
            this.FindAncestor<Window>().Close();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus starts on Cancel; a failure to focus is logged and not rethrown.
            try
            {
                CancelArchive.Focus();
            }
            catch(Exception ex)
            {
                ex.LogException("guisdpsdpsdoscdcx xk");
            }
        }
    }
}
