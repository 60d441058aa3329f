using System;

namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>A server as /configure/servers gives it, with its licence and the part of it the channels use.</summary>
    internal class RestServer
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Hostname { get; set; }

        public int Port { get; set; }

        public bool IsReplicationServer { get; set; }

        public bool IsVideoAnalyticsServer { get; set; }

        public bool UseFastReservation { get; set; }

        public RestLicParams TotalLicParams { get; set; }

        public RestLicParams UsedLicParams { get; set; }
    }
}
