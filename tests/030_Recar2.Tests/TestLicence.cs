using Recar2.Protection;

namespace Recar2.Tests
{
    /// <summary>The tests' own licence reader: it accepts, so a test runs behind the SDK's licence check.</summary>
    internal sealed class TestLicence : IProtectionService
    {
        public bool Check(IProtectionActivateController controller) => controller != null;
    }
}
