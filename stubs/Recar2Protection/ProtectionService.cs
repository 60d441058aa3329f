// Stand-in for the SDK's protection library: the licence check against the protection key and
// the activation server. Neither can be had, so it always refuses: without licence data it offers
// activation (the serial it would send to the activation server is refused too) and then reports
// the trial as expired.
using System;
using Dalledor.Diagnostics.Logs;

namespace Recar2.Protection
{
    public sealed class ProtectionService : IProtectionService
    {
        private static readonly ILog Log = LogManager.GetLog(typeof(ProtectionService));

        public bool Check(IProtectionActivateController controller)
        {
            if (controller == null)
            {
                Log.Warn("Protection: no activation controller, licence refused.");
                return false;
            }
            string proxyName = null, proxyPassword = null;
            if (controller.License == null && controller.Activation(out var serial, ref proxyName, ref proxyPassword))
                Log.Warn($"Protection: activation of product {controller.ProductNumber} refused (no activation server).");
            controller.Expired(TimeSpan.Zero);
            return false;
        }
    }
}
