/*
 * View model for the replication schedule dialog. The editor binds to the object CloneHelper.Clone
 * returns for this server's schedule, and when OK is processed, TryProcessOkAsync assigns that
 * object to the server looked up by the same id.
 */
using System.Threading.Tasks;
using Gardalor.Config;
using GUISDK.GuiEngine;
using Localization;

namespace Configurator.TabServers.OneServerInfo {
    [View(typeof(ReplicationScheduleEditor))]
    internal class ReplicationScheduleEditorVm: ViewModelWithOkCancelOptions {
        #region Constructors
        public ReplicationScheduleEditorVm(CommonConfig config, System.Guid serverId) : base(Strings.Configurator.ReplicationShedulEditor.ReplicationSettings, "") {
            _serverId = serverId;
            _config = config;
            ReplicationSheduler = CloneHelper.Clone(config.GetReplicationSheduler(serverId));
        }
        #endregion Constructors

        #region Properties
        public ReplicationSheduler ReplicationSheduler {
            get { return NotifyPropertyGet(() => ReplicationSheduler); }
            set { NotifyPropertySet(() => ReplicationSheduler, value); }
        }
        #endregion Properties

        #region Methods
        protected override async Task<bool> TryProcessOkAsync() {
            // The server is found again by the id stored in the constructor. The result is always
            // true, so OK processing never fails here.
            _config.GetServer(_serverId).ReplicationSheduler = ReplicationSheduler;
            return await Task.FromResult(true);
        }
        #endregion Methods

        #region Fields
        private readonly CommonConfig _config;
        private readonly System.Guid _serverId;
        #endregion Fields
    }
}
