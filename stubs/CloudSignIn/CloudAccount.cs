// Stand-in for the cloud sign-in service: one account the stand-in knows.
using System;
using System.Collections.Generic;
using Gardalor.CloudIntegration.DataTransferObjects;

namespace CloudSignIn
{
    /// <summary>An account of the stand-in: its sign-in, what the servers know it as, and the systems it reaches.</summary>
    public class CloudAccount
    {
        public string UserEmail { get; set; }

        /// <summary>The password hash the client sends (PasswordHasher.CalcHexNormalizedPasswordHash).</summary>
        public string PasswordHash { get; set; }

        public string ServerLogin { get; set; }

        public string ServerPasswordHash { get; set; }

        public string ServerUrl { get; set; }

        public List<CloudSystemInfo> Systems { get; set; } = new List<CloudSystemInfo>();

        /// <summary>The account's main server for peer access; Guid.Empty for none.</summary>
        public Guid MainServerGuid { get; set; }

        /// <summary>The account's union licence is not valid: sign-ins are answered with status 460.</summary>
        public bool UnionLicenseError { get; set; }
    }
}
