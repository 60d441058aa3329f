namespace GUISDK
{
    /// <summary>Tells the user something or asks a yes/no question, in the program's own dialogs.</summary>
    public interface IUserInteractiveService
    {
        void ShowInfo(string message);

        /// <summary>Asks the user a yes/no question (caption null: the program's); true for yes.</summary>
        bool GetUserConfirmation(string message, string caption);

        /// <summary>Asks whether the server at the URL should become the main server (the one holding the config storage).</summary>
        bool CanMakeServerMain(string serverUrl);

        /// <summary>Asks whether the program may close and drop the changes not applied.</summary>
        bool CanCloseWithoutSavingConfig();

        /// <summary>Asks whether the selected element may be deleted.</summary>
        bool CanDeleteElement();
    }
}
