/*
 * Lets the user connect this installation to a cloud account and shows the connection state. The
 * constructor makes sure the shared config has a credentials object, fills Email and Password from
 * it and starts a background status check. ConnectCloudCommand toggles between connecting and
 * disconnecting, and pressing it while a connect is in progress cancels that attempt.
 * IsConnecting, Status and StatusText are updated around each operation, and the credential fields
 * are editable only while not connected.
 */
using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.CloudIntegration;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Util.TaskUtility;
using Configurator.TabServers.CloudConnection;
using GUISDK.Helpers;
using ServersTabStrings = Localization.Strings.Configurator.ServersTab;

namespace Configurator.TabServers.MultiServerInfo
{
	internal class CloudConnectorVm : BaseViewModel, IDisposable
	{
		private readonly ICloudUrlHolder _cloudUrlHolder;
		private readonly ICloudSystemConnector _cloudSystemConnector;
		/// <summary>
		/// Same instance as stored in commonConfig, so writing to it after a successful connect
		/// changes the config object.
		/// </summary>
		private CloudAccountCredentials _cloudAccountCredentials;
		/// <summary>
		/// Exists only while ConnectCloud runs; it is null otherwise.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;

		public CloudConnectorVm(
			CommonConfig commonConfig,
			ICloudUrlHolder cloudUrlHolder,
			ICloudServiceClient cloudServiceClient
			)
		{
			OpenCloudUrlInBrowserCommand = new RelayCommand(OpenCloudUrlInBrowser);
			ConnectCloudCommand = new RelayCommand(ConnectCloud);

			_cloudUrlHolder = cloudUrlHolder;
			// Creates the credentials object in the config when missing, so the reads below and
			// later writes always have a target.
			if (commonConfig.CloudSettings.CloudAccountCredentials == null)
			{
				commonConfig.CloudSettings.CloudAccountCredentials = new CloudAccountCredentials();
			}

			_cloudAccountCredentials = commonConfig.CloudSettings.CloudAccountCredentials;
			_cloudSystemConnector = new CloudSystemConnector(cloudServiceClient, commonConfig);

			Password = _cloudAccountCredentials.Password;
			Email = _cloudAccountCredentials.UserEmail;

			CloudServerDomainName = GetDomainName(_cloudUrlHolder.CloudServerUrl);

			// Runs without being awaited; IsConnecting stays true until the check ends.
			TaskLauncher.LaunchTask(UpdateConnectionStatusAsync, "Exception during task execution");
		}

		public ICommand OpenCloudUrlInBrowserCommand { get; }
		public ICommand ConnectCloudCommand { get; }

		public string Password
		{
			get => NotifyPropertyGet(() => Password);
			set => NotifyPropertySet(() => Password, value);
		}

		public string Email
		{
			get => NotifyPropertyGet(() => Email);
			set => NotifyPropertySet(() => Email, value);
		}

		public string CloudServerDomainName
		{
			get => NotifyPropertyGet(() => CloudServerDomainName);
			set => NotifyPropertySet(() => CloudServerDomainName, value);
		}

		public string StatusText
		{
			get => NotifyPropertyGet(() => StatusText);
			set => NotifyPropertySet(() => StatusText, value);
		}

		public ConnectionStatus Status
		{
			get => NotifyPropertyGet(() => Status);
			set => NotifyPropertySet(() => Status, value);
		}

		public bool IsConnecting
		{
			get => NotifyPropertyGet(() => IsConnecting);
			set => NotifyPropertySet(() => IsConnecting, value);
		}

		public bool CredentialsAvailableForEditing
		{
			get => NotifyPropertyGet(() => CredentialsAvailableForEditing);
			set => NotifyPropertySet(() => CredentialsAvailableForEditing, value);
		}

		/// <summary>
		/// Cancels a connect still in progress.
		/// </summary>
		public void Dispose()
		{
			_cancellationTokenSource?.Cancel();
			_cancellationTokenSource?.Dispose();
		}

		private void OpenCloudUrlInBrowser(object obj)
		{
			try
			{
				System.Diagnostics.Process.Start(_cloudUrlHolder.CloudUrl);
			}
			catch (Exception exception)
			{
				Logger.Exception(exception, $"Failed to open {_cloudUrlHolder.CloudUrl}");
			}
		}

		private string GetDomainName(string cloudUrl)
		{
			var pattern = @"(?:.*\:\/{2})?([^\/]*)";
			var regex = System.Text.RegularExpressions.Regex.Match(cloudUrl, pattern);
			if (!regex.Success)
			{
				return string.Empty;
			}

			return regex.Groups[1].Value;
		}

		/// <summary>
		/// Credentials can be edited in every state except Connected.
		/// </summary>
		private void UpdateCredentialsAvailabilityForEditing()
		{
			CredentialsAvailableForEditing = Status != ConnectionStatus.Connected;
		}

		private async void ConnectCloud(object obj)
		{
			// A second press while connecting cancels the attempt. During the startup status check
			// IsConnecting is also true but no token source exists, so a press then does nothing.
			if (IsConnecting == true)
			{
				_cancellationTokenSource?.Cancel();
				return;
			}

			IsConnecting = true;
			_cancellationTokenSource = new CancellationTokenSource();

			try
			{
				// The command acts as connect when not connected and as disconnect when connected.
				if (Status != ConnectionStatus.Connected)
				{
					StatusText = ServersTabStrings.Connection;
					var cloudCredentials = new CloudAccountCredentials()
					{
						UserEmail = Email,
						Password = Password
					};
					Status = await _cloudSystemConnector.ConnectAsync(cloudCredentials, _cancellationTokenSource.Token);
					// Credentials are stored only after a successful connect; failed attempts
					// leave the saved ones as they were.
					if (Status == ConnectionStatus.Connected)
					{
						_cloudAccountCredentials.Password = Password;
						_cloudAccountCredentials.UserEmail = Email;
					}
				}
				else
				{
					StatusText = ServersTabStrings.Connection;
					_cloudSystemConnector.Disconnect();
					Status = ConnectionStatus.NotConnected;
				}
			}
			catch (Exception exception)
			{
				Logger.Exception(exception, "2F104B6E-E227-4A90-BECD-D9B82ADC5D31, Error while change cloud's connect status");
			}
			finally
			{
				// Runs after success, cancellation or error alike, so the busy flag, text and
				// editability always reflect the final Status and the token source is released.
				IsConnecting = false;
				StatusText = ConvertConnectionStatusToText(Status);
				UpdateCredentialsAvailabilityForEditing();
				_cancellationTokenSource?.Dispose();
				_cancellationTokenSource = null;
			}
		}

		/// <summary>
		/// Checks the saved credentials against the cloud; any exception is treated as
		/// NotConnected.
		/// </summary>
		private async Task UpdateConnectionStatusAsync()
		{
			IsConnecting = true;

			try
			{
				Status = await _cloudSystemConnector.GetConnectionStatusAsync(_cloudAccountCredentials);
				StatusText = ConvertConnectionStatusToText(Status);
				UpdateCredentialsAvailabilityForEditing();
			}
			catch (Exception exception)
			{
				Status = ConnectionStatus.NotConnected;
				StatusText = ConvertConnectionStatusToText(Status);
				UpdateCredentialsAvailabilityForEditing();
				Logger.Exception(exception, "1EF2D1B0-E463-4197-B3B4-BAD5BC5ADD2B, Error while getting connection status");
			}

			IsConnecting = false;
		}

		private string ConvertConnectionStatusToText(ConnectionStatus connectionStatus)
		{
			switch (connectionStatus)
			{
				case ConnectionStatus.Connected:
					return ServersTabStrings.ConnectionSuccess;
				case ConnectionStatus.NotConnected:
					return ServersTabStrings.NotConnection;
				case ConnectionStatus.AuthenticationFailed:
					return ServersTabStrings.AuthenticationFailed;
				case ConnectionStatus.ConnectionFailed:
					return ServersTabStrings.ConnectionFailed;

				// Statuses without a mapping show an empty text.
				default:
					return string.Empty;
			}
		}
	}
}
