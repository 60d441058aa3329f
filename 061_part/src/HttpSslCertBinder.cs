using System;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using Gardalor;
using Gardalor.PlatformDependent.Network.Exceptions;


internal class HttpSslCertBinder : IService, ICertificateBinder
{
	private static readonly Guid AppId = new Guid("{D7B4F85B-7DCE-4075-BC4F-73D9AC0B9064}");

	public void BindCertificate(int port, X509Certificate2 certificate)
	{
		// A failed delete is only logged, so the add step still runs.
		try
		{
			RunProcess("netsh.exe",
				$@"http delete sslcert ipport=0.0.0.0:{port}", 120000);
		}
		catch (Exception ex)
		{
			LogManager.LogError(ex, "Certificate Removal Error");
		}

		try
		{
			RunProcess("netsh.exe",
				$@"http add sslcert ipport=0.0.0.0:{port} certhash={certificate.GetCertHashString()} appid={{{AppId}}}", 120000);
		}
		catch (Exception ex)
		{
			// Any failure of the add, including a nonzero netsh exit code, reaches the caller as
			// HttpListenerCertificateBindException.
			throw new HttpListenerCertificateBindException("Error binding certificate to port", ex);
		}
	}

	private static void RunProcess(string fileName, string arguments, int timeout)
	{
		using (var process = new Process())
		{
			process.StartInfo.CreateNoWindow = true;
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.RedirectStandardError = true;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
			process.StartInfo.FileName = fileName;
			process.StartInfo.Arguments = arguments;
			process.Start();

			process.WaitForExit(timeout);

			// Both streams are read only after the wait, and their text is used only in the
			// exception message.
			var output = process.StandardOutput.ReadToEnd();
			var errorOutput = process.StandardError.ReadToEnd();

			if (process.ExitCode != 0)
			{
				throw new Exception(
					$"Team {fileName} {arguments} Completed incorrectly.Exitcode =. {process.ExitCode}, output = {output}, errorOutput = {errorOutput}");
			}
		}
	}
}
