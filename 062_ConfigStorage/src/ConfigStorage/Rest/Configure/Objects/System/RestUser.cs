namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>A user as /configure/users gives and takes it; a value left null leaves the user's own.</summary>
    internal class RestUser : RestUserDescription
    {
        public string Comment { get; set; }

        public bool? UserBlocked { get; set; }

        /// <summary>Taken only: the password to set.</summary>
        public string NewPassword { get; set; }

        /// <summary>The account a union user stands for.</summary>
        public string AccountName { get; set; }
    }
}
