namespace Gardalor.ClientServer.LicenseInstall
{
    /// <summary>The kinds of licence keys a server holds; the name goes to the activation server as it is.</summary>
    public enum LicenseKeyTypes
    {
        SoftKey,
        HaspUsb,
        Network,
        Online,
        Guardant
    }
}
