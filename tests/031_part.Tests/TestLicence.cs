using Gardalor;
using Gardalor.Config;

namespace Server.Tests
{
    /// <summary>The test's own licence reader: a server whose parts hold the test assembly runs behind a licence in force.</summary>
    public class TestLicence : IService, ILicenseParametersReader
    {
        public LicParams LicenseParameters { get; } = new LicParams { SystemEdition = SystemEditions.Professional };

        public Gardalor.ClientServer.LicenseInformation LicenseInformation { get; } = new Gardalor.ClientServer.LicenseInformation { LicenseId = "test licence" };
    }
}
