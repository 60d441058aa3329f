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

        /// <summary>The 32-bit view on every system (061's Firebird install path).</summary>
        Basic32,

        /// <summary>The 32-bit programs' view of a 64-bit system (Wow6432Node).</summary>
        Wow64Bit,
    }

    public enum RegistryKeyLocation
    {
        /// <summary>
        /// Default has value 0, so an unassigned field or default of this type is Default.
        /// </summary>
        Default,

        Hkcu,

        Hklm,

        /// <summary>The machine's key of the product (HKEY_LOCAL_MACHINE).</summary>
        LocalMachine,

        /// <summary>The machine's software key itself (HKEY_LOCAL_MACHINE\SOFTWARE).</summary>
        LocalMachineBase,
    }

    public enum RegistryKeyLocationMode
    {
        Software,
        System,

        Default = Software,
    }
}
