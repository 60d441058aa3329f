/*
 * Wraps the generated service client with factory, connection-test and disposal logic for one
 * RusGuard server. CreateClient turns the configured server path into a full endpoint address,
 * picks transport security from its scheme, enlarges the receive size limit and attaches the user
 * name and password. TestConnectionAsync builds a throwaway client on a pool thread and maps the
 * failure type to a ConnectionStatus. Dispose chooses Abort or Close by channel state, so a client
 * can sit in a using block.
 */
using Gardalor;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;

namespace MiteNo
{
	internal class RusGuardClient : CalraTec.LNetworkServiceClient, IDisposable
	{

		/// <summary>
		/// Private so that clients are built only through CreateClient, which sets the binding and
		/// credentials.
		/// </summary>
		private RusGuardClient(BasicHttpBinding settings, EndpointAddress remoteAddress)
			: base(settings, remoteAddress)
		{
		}

		public static RusGuardClient CreateClient(RusGuardGeneralSettings settings)
		{
			string uriString = GetServerPath(settings);

			var endpointAddress = new EndpointAddress(uriString);
			var basicHttpBinding = new BasicHttpBinding(GetSecurityMode(uriString))
			{
				Name = "basicHttpBinding"
			};

			// 10 MiB (10 × 1024 × 1024 bytes); the binding's limit is only ever raised here, never
			// lowered.
			const int maxSize = 10485760;
			if (basicHttpBinding.MaxReceivedMessageSize < maxSize)
				basicHttpBinding.MaxReceivedMessageSize = maxSize;

			var client = new RusGuardClient(basicHttpBinding, endpointAddress)
			{
				ClientCredentials =
				{
					UserName =
					{
						UserName = settings.UserName,
						Password = settings.Password,
					},
				}
			};

			return client;
		}

		/// <summary>
		/// Any scheme other than plain http, including a path that does not parse, gets transport
		/// security with message credentials.
		/// </summary>
		private static BasicHttpSecurityMode GetSecurityMode(string serverPath)
		{

			if (Uri.TryCreate(serverPath, UriKind.Absolute, out Uri uri) == false)
			{
				return BasicHttpSecurityMode.TransportWithMessageCredential;
			}

			if (uri.Scheme == "http")
			{
				return BasicHttpSecurityMode.None;
			}

			return BasicHttpSecurityMode.TransportWithMessageCredential;
		}

		private static string GetServerPath(RusGuardGeneralSettings settings)
		{
			string path = settings.ServerPath;

			if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) == false)
			{
				path = "https://" + path;
			}

			if (Uri.TryCreate(path, UriKind.Absolute, out uri))
			{
				if (uri.AbsolutePath == "/")
				{
					path = path + "/LNetworkServer/LNetworkService.svc";
				}
			}

			return path;
		}

		public static Task<ConnectionStatus> TestConnectionAsync(RusGuardGeneralSettings settings, IMcLogger logger)
		{
			return Task.Factory.StartNew(() =>
			{
				// The specific WCF exceptions derive from CommunicationException and must be
				// caught before it; anything else is logged and reported as UnknownError.
				try
				{
					using (var client = RusGuardClient.CreateClient(settings))
					{
						client.Connect();
						return ConnectionStatus.Ok;
					}
				}
				catch (EndpointNotFoundException e)
				{
					logger.LogException(e, $"Error testing connection to RusGuard server. Can't connect to {settings.ServerPath}");
					return ConnectionStatus.CantConnect;
				}
				catch (System.ServiceModel.Security.MessageSecurityException e)
				{
					logger.LogException(e, $"Error testing connection to RusGuard server {settings.ServerPath}. Wrong credentials.");
					return ConnectionStatus.WrongCredentials;
				}
				catch (CommunicationObjectFaultedException e)
				{
					logger.LogException(e, $"Error testing connection to RusGuard server {settings.ServerPath}. Wrong credentials.");
					return ConnectionStatus.WrongCredentials;
				}
				catch (CommunicationException e)
				{
					logger.LogException(e, $"Error testing connection to RusGuard server. Can't connect to {settings.ServerPath}");
					return ConnectionStatus.WrongProtocol;
				}
				catch (Exception e)
				{
					logger.LogException(e, $"Error testing connection to RusGuard server {settings.ServerPath}");
				}
				// Reached only after the catch-all has logged an unexpected exception.
				return ConnectionStatus.UnknownError;
			});

		}

#pragma warning disable CC0091 // Use static method
#pragma warning disable MA0051 // Method is too long

		public void GenerateEventSubTypes()
		{
			var subTypes = GetLogMessageSubtypes();

			var sb = new StringBuilder();
			foreach (var subType in subTypes)
			{
				var val = string.Format("[Description(\"Plugins.Integration.RusGuard.EventSubTypeCodes.{0}\")] \n", subType.LogMessageSubtype);
				sb.Append(val);

				val = string.Format("{0} = {1}, \n", subType.LogMessageSubtype, (int)subType.LogMessageSubtype);
				sb.Append(val);
			}
		}

		public void GenerateEventSubTypesLocalization()
		{
			var subTypes = GetLogMessageSubtypes();

			var sb = new StringBuilder();
			foreach (var subType in subTypes)
			{
				string name = subType.Name.Replace("\"", "&quot;");

				var val = string.Format("<LocalizationString Id=\"{0}\" Target=\"0\" Name=\"{1}\" Value=\"{2}\">", Guid.NewGuid(), subType.LogMessageSubtype, name);

				val = string.Format("{0}\n  <Comments />\n</LocalizationString>\n", val);
				sb.Append(val);
			}
		}
#pragma warning restore MA0051 // Method is too long
#pragma warning restore CC0091 // Use static method

		public void Dispose()
		{
			// Close on a faulted WCF channel throws, so a faulted client is aborted instead.
			if (this.State == CommunicationState.Faulted)
				this.Abort();
			else
				this.Close();
		}
	}
}
