/*
 * Defines the stored settings for a door-open action and the action that uses them. Run copies the
 * settings into a PaxtonGeneralSettings and lists the doors through PaxtonClient. It then matches
 * the configured door name to a door, gets an access token, and posts an open command with that
 * door's id to the server's REST endpoint. The settings object is the only shared state: both Run
 * and the request builder read the host and port from it. Any failure is logged and not passed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Gardalor.Action_;
using Gardalor.GUI.Action_;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using System.Runtime.InteropServices;
using PaxtonPlugin.Client;

namespace PaxtonPlugin.Settings.ExternalActionSettings
{
	/// <summary>
	/// Each field starts from its default constant, so a newly created action already has every
	/// value filled in.
	/// </summary>
	[Serializable]
	[GardalorSerializable]
	public class PaxtonOpenDoorSettings
	{
		private const string DefaultHostName = "192.168.56.1";
		private const int DefaultRestServerPort = 8080;
		private const string DefaultUserName = "Admin";
		private const string DefaultPassword = "Admin";
		private const string DefaultClientId = "";
		private const string DefaultDoorName = "paxtonDoor";

		private string _serverPath = DefaultHostName;
		private int _restServerPort = DefaultRestServerPort;
		private string _userName = DefaultUserName;
		private string _password = DefaultPassword;
		private string _clientId = DefaultClientId;
		private string _doorName = DefaultDoorName;

		public string ServerPath
		{
			get { return _serverPath; }
			set { _serverPath = value; }
		}

		public int RestServerPort
		{
			get { return _restServerPort; }
			set { _restServerPort = value; }
		}

		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		public string ClientId
		{
			get { return _clientId; }
			set { _clientId = value; }
		}

		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		public string DoorName
		{
			get { return _doorName; }
			set { _doorName = value; }
		}
	}


	[Serializable]
	[Guid("00A8CCDC-504F-49EF-9A4D-74D8342D46B2")]
	[GardalorSerializable]
	[ActionGUILocalizedName("Plugins.Integration.Paxton.ActionSettings.ActionName")]
	[ActionTargetHost(ActionTarget.All)]
	public class PaxtonOpenDoorExternalAction : ExternalAction
	{
		private PaxtonOpenDoorSettings _paxtonOpenDoorSettings = new PaxtonOpenDoorSettings();

		public PaxtonOpenDoorSettings PaxtonOpenDoorSettings
		{
			get { return _paxtonOpenDoorSettings; }
			set { _paxtonOpenDoorSettings = value; }
		}

		/// <summary>
		/// Fixed at true, whatever the settings hold.
		/// </summary>
		public override bool IsConfigurated { get; } = true;

		public override string Description { get; } = string.Empty;

		public override async void Run(RawEvent rawEvent)
		{
			var paxtonGeneralSettings = new PaxtonGeneralSettings
			{
				UserName = _paxtonOpenDoorSettings.UserName,
				Password = _paxtonOpenDoorSettings.Password,
				ServerPath = _paxtonOpenDoorSettings.ServerPath,
				RestServerPort = _paxtonOpenDoorSettings.RestServerPort,
				ClientId = _paxtonOpenDoorSettings.ClientId
			};
			try
			{
				var paxtonClient = new PaxtonClient(paxtonGeneralSettings);
				var doors = await paxtonClient.GetDoors();
				var doorSdk = FindDoorIdByName(doors, _paxtonOpenDoorSettings.DoorName);

				// When no door matches the name, the action stops here without asking for a token
				// or sending a command.
				if (doorSdk == null)
				{
					return;
				}

				// A token is requested only after a door has been found. It is sent as a bearer
				// Authorization header.
				var paxtonToken = await PaxtonTokenProvider.GetAccessTokenAsync(paxtonGeneralSettings);
				var doorResponse = await OpenDoorQueryResponse(paxtonToken, doorSdk.Id);
				PaxtonIntegrationPlugin.Logger.LogDebug(doorResponse);
			}
			catch (Exception exception)
			{
				// Errors from listing doors, getting the token or sending the command all end here
				// and are logged instead of being thrown.
				PaxtonIntegrationPlugin.Logger.LogException(exception, "An error occured while running open door action");
			}
		}

		/// <summary>
		/// Tries matches from strictest to loosest: an exact name among the ungrouped items, then
		/// an exact name in the first group that has one, then a substring among the ungrouped
		/// items, then a substring in the groups in order. For example, if the name is "Front", an
		/// ungrouped "Front Gate" and a grouped "Front" are both present, the grouped exact match
		/// wins. An empty name matches any name at the substring step. Returns null only when all
		/// four steps find nothing.
		/// </summary>
		private DoorSdk FindDoorIdByName(Doors doors, string doorName)
		{
			var doorSdk = doors.Items.Find(d => d.Name == doorName)
				?? doors.Groups.Select(g => g.Items.Find(d => d.Name == doorName)).FirstOrDefault(d => d != null)
				?? doors.Items.Find(d => d.Name.Contains(doorName));

			if (doorSdk != null)
				return doorSdk;

			foreach (var doorGroupSdk in doors.Groups)
			{
				doorSdk = doorGroupSdk.Items.Find(d => d.Name.Contains(doorName));
				if (doorSdk != null)
					break;
			}
			return doorSdk;
		}

		private async Task<string> OpenDoorQueryResponse(string apiToken, int doorId)
		{
			var client = new HttpClient();
			var formParams = new Dictionary<string, string> { { "DoorId", doorId.ToString() } };
			// Host and port come from this action's settings. The door id goes in the form-encoded
			// POST body as DoorId, not in the URL.
			var query = $"http://{_paxtonOpenDoorSettings.ServerPath}:{_paxtonOpenDoorSettings.RestServerPort}/api/v1/commands/door/open";
			var formContent = new FormUrlEncodedContent(formParams);
			var httpRequestMessage = new HttpRequestMessage
			{
				Method = HttpMethod.Post,
				RequestUri = new Uri(query),
				Headers =
				{
					{ HttpRequestHeader.Authorization.ToString(), "Bearer " + apiToken },
					{ HttpRequestHeader.Accept.ToString(), "application/json" },
				},
				Content = formContent
			};
			var response = client.SendAsync(httpRequestMessage).Result;
			// The raw response body is returned as it is, and Run logs it.
			return await response.Content.ReadAsStringAsync();
		}
	}
}
