namespace Gardalor.Config
{
    /// <summary>
    /// Gives the parameters of the server's licence; without a licence they hold nothing (LicenseCheckHelper.IsLicenseInForce).
    /// </summary>
    public interface ILicenseParametersReader
    {
        LicParams LicenseParameters { get; }

        /// <summary>The key the licence came with.</summary>
        Gardalor.ClientServer.LicenseInformation LicenseInformation { get; }
    }
}
