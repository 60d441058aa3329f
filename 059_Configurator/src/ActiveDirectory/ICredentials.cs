namespace Configurator.ActiveDirectory
{
    /// <summary>
    ///Содержит информацию об учетных данных
    /// </summary>
    interface ICredentials
    {
        /// <summary>
        /// Credentials are read-only here; only a provider creates them.
        /// </summary>
        string FullUserName { get; }
        string Password { get; }
    }
}
