// Stand-in for the SDK's protection library: the protected program's side of the licence check.
using System;
using System.IO;

namespace Recar2.Protection
{
    /// <summary>What the protection asks of the program: its licence data, its product, and what to do on expiry and activation.</summary>
    public interface IProtectionActivateController
    {
        Stream License { get; }

        Stream Grdvd { get; }

        byte ProductNumber { get; }

        byte ProductVersion { get; }

        void Expired(TimeSpan limitTime);

        bool Activation(out string serialNumber, ref string proxyName, ref string proxyPassword);
    }
}
