namespace CommonTools.RegistryKey
{
    public enum RegistryWowVersion
    {
        /// <summary>
        /// Определить по платформе процесса. У 64-битных windows по умолчанию.
        /// </summary>
        Default,

        /// <summary>
        /// Всегда 32 бит.
        /// </summary>
        Wow,
    }

    public enum RegistryKeyLocation
    {
        /// <summary>
        /// Default has value 0, so an unassigned field or default of this type is Default.
        /// </summary>
        Default,

        Hkcu,

        Hklm,
    }

    public enum RegistryKeyLocationMode
    {
        Software,
        System,
    }
}
