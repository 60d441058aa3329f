/*
 * Builds FluentFTP clients for the host, port and credentials in the general settings, and
 * connects them. ConnectAsync makes one attempt and turns on explicit TLS when secure connection
 * is enabled. ConnectWithRetryAsync calls it repeatedly, logging each failure and waiting between
 * attempts, until a client connects or the token is cancelled.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Threading;
using System.Threading.Tasks;
using FluentFTP;
using Lanviza.Settings.GeneralSettings;

public class FtpClientProvider {
	/// <summary>
	/// Wait between failed attempts, in milliseconds: 60 * 1000 = 60000, one minute.
	/// </summary>
	const int ReconnectionInterval = 60 * 1000;

	readonly string _host;
	readonly int _port;
	readonly LanvizaGeneralSettings _generalSettings;

	public FtpClientProvider(LanvizaGeneralSettings settings) {
		_host = settings.FtpServerHost;
		_port = settings.FtpServerPort;
		_generalSettings = settings;
	}

	/// <summary>
	/// Only cancellation ends the loop without a client, because a cancelled Task.Delay throws out
	/// of the catch block.
	/// </summary>
	internal async Task<FtpClient> ConnectWithRetryAsync(CancellationToken cancellationToken) {
		while (true) {
			try {
				var client = await ConnectAsync(cancellationToken);

				var ftpClient = client;

				LanvizaPlugin.Logger.LogInfo($"Lanviza. Successful ftp client connected to {_host}");

				return ftpClient;
			}
			catch (Exception e) {
				LanvizaPlugin.Logger.LogException(e, $"Lanviza. Connection error to {_host}:{_port}.");
				await Task.Delay(ReconnectionInterval, cancellationToken);
			}

			if (cancellationToken.IsCancellationRequested) throw new OperationCanceledException();
		}
	}

	/// <summary>
	/// Creates a new client on every call, and any connection failure propagates to the caller.
	/// </summary>
	public async Task<FtpClient> ConnectAsync(CancellationToken cancellationToken) {
		cancellationToken.ThrowIfCancellationRequested();

		var login = _generalSettings.UserName;
		var password = _generalSettings.Password;

		var ftpClient = new FtpClient {
			Host = _host,
			Port = _port,
			Credentials = new NetworkCredential(login, password)
		};


		if (_generalSettings.IsSecureConnectionEnabled) {
			ftpClient.EncryptionMode = FtpEncryptionMode.Explicit;
			// Accepts the server certificate only when the SSL policy check reports no errors.
			ftpClient.ValidateCertificate += (client, ftpSslValidationEventArgs) => { ftpSslValidationEventArgs.Accept = ftpSslValidationEventArgs.PolicyErrors == SslPolicyErrors.None; };
		}

		await ftpClient.ConnectAsync(cancellationToken);

		return ftpClient;
	}

}
