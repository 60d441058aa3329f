// Stands in for the reader of the server's licence key (a hardware key with its driver), which can't
// be had here. No key is attached, so the licence parameters hold nothing (no edition, no features, no
// channels): no licence is in force, and the request host refuses every request that needs one.
using Gardalor;
using Gardalor.Config;

/// <summary>
/// The server's licence parameters as the licence key gives them: empty, as no key is attached.
/// </summary>
public class LicenseKeyReader : IService, ILicenseParametersReader
{
    public LicParams LicenseParameters
    {
        get { return new LicParams(); }
    }

    public Gardalor.ClientServer.LicenseInformation LicenseInformation { get; } = new Gardalor.ClientServer.LicenseInformation();
}
