/*
 * Holds, for one licensed feature, the tests and per-server license usage needed to balance
 * channels across servers. It tells whether a server is over its allowance, whether swapping or
 * moving a channel would overflow the target, and how the counts shift afterwards.
 * UsedLicenseCount is the dictionary passed in, changed in place by ChangeCounters and
 * MoveCounters, so later checks see the updated usage.
 */
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.Util;

namespace Configurator.TabApplying {
    internal class BalancingRule {
        public readonly FunctionEnabledDelegate IsFunctionOnChannelEnabled;
        private readonly FunctionSupportedOnServerDelegate _isFeatureSupportedOnServer;
        private readonly FunctionEnabledCountDelegate _getAllowedFeatureCount;
        public readonly Dictionary<SecServer, int> UsedLicenseCount;
        public readonly string ErrorMessage;

        public BalancingRule(FunctionEnabledDelegate isFunctionOnChannelEnabled, FunctionEnabledCountDelegate getAllowedFeatureCount,
            Dictionary<SecServer, int> licenseCount, FunctionSupportedOnServerDelegate isFeatureSupportedOnServer,
            string errorMessage, LicenseCounter licenseCounter)
        {
            IsFunctionOnChannelEnabled = isFunctionOnChannelEnabled;
            _getAllowedFeatureCount = getAllowedFeatureCount;
            _isFeatureSupportedOnServer = isFeatureSupportedOnServer;
            UsedLicenseCount = licenseCount;
            ErrorMessage = errorMessage;
            TotalSystemLicenseCounter = licenseCounter;
        } 

        public LicenseCounter TotalSystemLicenseCounter { get; }

        public int GetAllowedFeatureCount(SecServer secServer) {
            // A server that does not support the feature gets an allowance of zero, whatever its
            // license parameters say.
            if (!_isFeatureSupportedOnServer(secServer)) return 0;
            return _getAllowedFeatureCount(secServer.LicParams);
        }

        public bool IsChangeForbidden(SecChannel srcChannel, SecChannel dstChannel, SecServer dstSrv) {
            // Forbidden when the swap brings the feature onto dstSrv while it has no free license:
            // used 4 and allowed 4 gives 4 < 4 false, so forbidden. A server missing from
            // UsedLicenseCount makes the indexer throw.
            return IsFunctionOnChannelEnabled(srcChannel)
                   && !IsFunctionOnChannelEnabled(dstChannel)
                   && !(UsedLicenseCount[dstSrv] < GetAllowedFeatureCount(dstSrv));
        }

        public bool ShouldChange(SecChannel srcChannel, SecChannel dstChannel, SecServer srcSrv) {
            // Worth swapping when srcSrv is over its allowance, e.g. used 5 and allowed 4, and the
            // swap takes the feature off it.
            return UsedLicenseCount[srcSrv] > GetAllowedFeatureCount(srcSrv)
                   && IsFunctionOnChannelEnabled(srcChannel)
                   && !IsFunctionOnChannelEnabled(dstChannel);
        }

        internal void ChangeCounters(SecChannel srcCh, SecChannel dstCh, SecServer srcSrv, SecServer dstSrv)
        {
            // Each server loses the channel it gives up and gains the one it receives. With src
            // enabled and dst not, src goes -1 and dst +1; if both or neither are enabled, nothing
            // changes.
            UsedLicenseCount[srcSrv] = UsedLicenseCount[srcSrv]
                                       - (IsFunctionOnChannelEnabled(srcCh) ? 1 : 0)
                                       + (IsFunctionOnChannelEnabled(dstCh) ? 1 : 0);

            UsedLicenseCount[dstSrv] = UsedLicenseCount[dstSrv]
                                       - (IsFunctionOnChannelEnabled(dstCh) ? 1 : 0)
                                       + (IsFunctionOnChannelEnabled(srcCh) ? 1 : 0);
        }

        internal bool IsMoveForbidden(SecChannel srcCh, SecServer dstSrv)
        {
            // Same test as IsChangeForbidden, with no channel coming back from dstSrv.
            return IsFunctionOnChannelEnabled(srcCh)
                   && !(UsedLicenseCount[dstSrv] < GetAllowedFeatureCount(dstSrv));
        }

        internal bool ShouldMove(SecChannel srcCh, SecServer srcSrv)
        {
            return (IsFunctionOnChannelEnabled(srcCh) && UsedLicenseCount[srcSrv] > GetAllowedFeatureCount(srcSrv));
        }

        internal void MoveCounters(SecChannel chSrc, SecServer srcSrv, SecServer dstSrv)
        {
            // One license passes from srcSrv to dstSrv only if the moved channel uses the feature.
            UsedLicenseCount[srcSrv] = UsedLicenseCount[srcSrv]
                                       - (IsFunctionOnChannelEnabled(chSrc) ? 1 : 0);

            UsedLicenseCount[dstSrv] = UsedLicenseCount[dstSrv]
                                       + (IsFunctionOnChannelEnabled(chSrc) ? 1 : 0);
        }
    }

}
