/*
 * Loads the driver hierarchy for the driver filter and moves the saved selection into and out of a
 * tree control. LoadDriverFilterViewModelAsync walks networks, their device servers and each
 * server's drivers. It marks as selected each driver whose GUID is in the saved AllowedDevices.
 * BuildTree passes the networks and settings to an ExtendedTreeBuilder. GetEmployeeSettings reads
 * the user's choices back from that same builder into a new DriverFilterSettings.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using GUISDK.Helpers;
using CalraTec;

namespace MiteNo
{
	internal class DriverFilterViewModel : BaseViewModel
	{
		public bool AllowAll { get => NotifyPropertyGet(() => AllowAll); set => NotifyPropertySet(() => AllowAll, value); }

		private List<NetworkViewModel> _networks;
		private DriverFilterSettings    _driverFilterSettings;
		private readonly List<DriverViewModel> _allDrivers = new List<DriverViewModel>();
		private ExtendedTreeBuilder _extendedTreeBuilder;

		public void BuildTree(ExtendedTreeBuilder networksTreeBuilder)
		{
			_extendedTreeBuilder = networksTreeBuilder;
			_extendedTreeBuilder.BuildTree(_networks, _driverFilterSettings);
		}

		/// <summary>
		/// Reads only from the builder stored by BuildTree, so BuildTree must have run first; the
		/// result is a fresh object, not the loaded settings.
		/// </summary>
		public DriverFilterSettings GetEmployeeSettings()
		{
			var driverFilterSettings = new DriverFilterSettings
			{
				AllowAllDevices = _extendedTreeBuilder.AreAllNetworkDriversAllowed
			};
			var selectedDrivers = _extendedTreeBuilder.GetSelectedDrivers(null);
			driverFilterSettings.AllowedDevices.AddRange(selectedDrivers);
			return driverFilterSettings;
		}

		public async Task LoadDriverFilterViewModelAsync(DriverFilterSettings driverFilterSettings, RusGuardClient authorizedClient)
		{
			_driverFilterSettings = driverFilterSettings;

			_networks = await GetNetworksAsync(authorizedClient, driverFilterSettings, _allDrivers);
		}

		private static async Task<List<NetworkViewModel>> GetNetworksAsync(CalraTec.LNetworkServiceClient client, DriverFilterSettings driverFilterSettings, ICollection<DriverViewModel> allDriverViewModels)
		{
			var networkViewModels = new List<NetworkViewModel>();
			// Server calls are awaited one at a time: first all nets, then each net's servers,
			// then each device server's drivers; servers of other types are skipped.
			var netsResult = await client.GetAllNetsAsync();
			var netsInfo = netsResult.GetAllNetsResult;
			foreach (var net in netsInfo)
			{
				var networkViewModel = new NetworkViewModel(net);
				networkViewModels.Add(networkViewModel);
				var getNetServersResponse = await client.GetNetServersAsync(net.Id);
				var serversInfo           = getNetServersResponse.GetNetServersResult.Where(s => s.ServerType == ServerType.DeviceServer);
				foreach (var serverInfo in serversInfo)
				{
					var serverViewModel = new ServerViewModel(serverInfo);
					networkViewModel.Servers.Add(serverViewModel);
					var driversViewModels = serverViewModel.Drivers;

					var getServerDriversInfoResponse = await client.GetServerDriversFullInfoAsync(serverInfo.Id, null);
					var driversInfoFull              = getServerDriversInfoResponse.GetServerDriversFullInfoResult;

					// Drivers with no ParentId are roots; AddDrivers places the rest beneath them
					// by matching each ParentId to a parent's Id.
					var firstLevelDrivers = driversInfoFull.Where(d => d.ParentId == null);
					AddDrivers(driverFilterSettings, allDriverViewModels, firstLevelDrivers, driversViewModels, driversInfoFull);
				}
			}

			return networkViewModels;
		}

		private static void AddDrivers(DriverFilterSettings driverFilterSettings, ICollection<DriverViewModel> allDriverViewModels, IEnumerable<LDriverFullInfo> firstLvlDrivers, ICollection<DriverViewModel> parentDriveChilds, LDriverFullInfo[] allDrivers)
		{
			foreach (var driverFullInfo in firstLvlDrivers)
			{
				// Skipping a nameless driver also skips its whole subtree, since the recursion
				// into its children happens further down.
				if (string.IsNullOrWhiteSpace(driverFullInfo.Name))
				{
					continue;
				}

				// A driver Id that is not a valid GUID makes Guid.Parse throw, which ends the
				// whole load.
				var guid = System.Guid.Parse(driverFullInfo.Id);
				var driverViewModel = new DriverViewModel(driverFullInfo)
				{
					IsSelected = driverFilterSettings.AllowedDevices.Contains(guid)
				};

				allDriverViewModels.Add(driverViewModel);
				parentDriveChilds.Add(driverViewModel);

				var childDrivers = allDrivers.Where(d => d.ParentId == driverFullInfo.Id);
				AddDrivers(driverFilterSettings, allDriverViewModels, childDrivers, driverViewModel.ChildDrivers, allDrivers);
			}
		}
	}
}
