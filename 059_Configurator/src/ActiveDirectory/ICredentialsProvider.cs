namespace Configurator.ActiveDirectory
{
    /// <summary>
    /// Предоставляет учетные данные
    /// </summary>
    interface ICredentialsProvider
    {
        /// <summary>
        /// When this returns false, credentials holds nothing to use.
        /// </summary>
        bool TryGetCredentials(out ICredentials credentials);
    }
}
