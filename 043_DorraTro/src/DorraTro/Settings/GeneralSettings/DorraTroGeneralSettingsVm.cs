/*
 * General settings editor whose values live in ConnectionSettingsViewModel and whose connection
 * test signs in with them and reports the server's rooms.
 */
namespace DorraTro.Settings.GeneralSettings
{
    internal class DorraTroGeneralSettingsVm : ExternalSystems.GuiCommon.GeneralSettingsViewModel<DorraTroGeneralSettings>
    {
        public DorraTroGeneralSettingsVm(DorraTroGeneralSettings generalSettings) : base(generalSettings)
        {
            ConnectionSettingsVm = new global::ConnectionSettingsViewModel(generalSettings);
            TestConnectionVm = new global::TestConnectionViewModel(this);
        }

        public ConnectionSettingsViewModel ConnectionSettingsVm { get; }

        public global::TestConnectionViewModel TestConnectionVm { get; }

        public override DorraTroGeneralSettings GetGeneralSettings()
        {
            return ConnectionSettingsVm.ToGeneralSettings();
        }

        /// <summary>
        /// Uses the current editor values. It logs in, builds an API handler from the returned
        /// kernel info and passes the rooms with devices to OnObjectsReceived. Any failure or
        /// cancellation reaches the caller as an exception.
        /// </summary>
        public override async System.Threading.Tasks.Task TestConnectionStatusAsync(System.Threading.CancellationToken cancellationToken)
        {
            var generalSettings = GetGeneralSettings();
            var connection = new global::DorraTroConnector(generalSettings);
            var kernelInfo = await connection.LoginAsync(cancellationToken);
            var client = new global::DorraTroApiHandler(kernelInfo);
            var eventTypes = await client.GetRoomsWithDevicesAsync(cancellationToken);
            OnObjectsReceived(eventTypes);
        }
    }
}
