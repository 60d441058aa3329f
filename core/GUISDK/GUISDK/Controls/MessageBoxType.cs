namespace GUISDK.Controls
{
    /// <summary>
    /// The kind of a <see cref="McMessageBox"/> message, which sets its icon.
    /// </summary>
    public enum MessageBoxType
    {
        Information,
        Error,
        Warning,
        Question,

        /// <summary>Information, under the name the plans editor reads.</summary>
        Info = Information,
        OK = Information
    }
}
