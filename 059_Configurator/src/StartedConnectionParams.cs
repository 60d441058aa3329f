/*
 * Get-only bundle of what a started server connection carries: server and storage ids,
 * credentials, the common config and its copy holder. The constructor stores each argument as
 * given, with no null checks, and nothing can reassign them afterwards.
 */
using System;
using Gardalor.Config;
using Configurator.TabApplying;

namespace Configurator
{
    class StartedConnectionParams
    {
        public StartedConnectionParams( Guid serverId, ServerCredentials credentials, CommonConfig config, CommonConfigCopyHolder commonConfigCopyHolder, Guid storageId )
        {
            ServerId = serverId;
            Credentials = credentials;
            Config = config;
            CommonConfigCopyHolder = commonConfigCopyHolder;
            StorageId = storageId;
        }

        public CommonConfigCopyHolder CommonConfigCopyHolder { get; }

        public Guid ServerId { get; }
        public Guid StorageId { get; }

        public CommonConfig Config { get; }
        public ServerCredentials Credentials { get; }
    }
}
