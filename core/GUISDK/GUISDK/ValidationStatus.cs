namespace GUISDK
{
    /// <summary>
    /// Whether a validated value may be used.
    /// </summary>
    public enum ValidationStatus
    {
        OK,
        Error,
        /// <summary>No message to show.</summary>
        None,
        /// <summary>Nothing wrong, as a group check tells it.</summary>
        No,
        Success,
        /// <summary>The value may be used; a note tells what follows.</summary>
        Warning,
        /// <summary>The value may be used; a note tells the state it puts the channel in.</summary>
        Status,

        /// <summary>Nothing wrong: the same as No, under the name the archive page reads.</summary>
        Valid = No,

        /// <summary>The same as OK, under the name the bot service pages read.</summary>
        Ok = OK
    }
}
