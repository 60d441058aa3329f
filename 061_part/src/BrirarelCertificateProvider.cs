/*
 * Builds a self-signed certificate under the default SSL certificate name and the constant
 * CertificateSecret, valid from one day before now until fifty years ahead.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Gardalor;
using Gardalor.Security;


internal class BrirarelCertificateProvider : IService, ICertificateProvider
{
	private const string CertificateSecret = "brirarel";

	/// <inheritdoc />
	public X509Certificate2 CreateCertificate()
	{
		var certificate = new SelfSignedCertificate(SslCertificate.DefaultCertName, "Brirarel", DateTime.UtcNow.AddDays(-1),
			DateTime.UtcNow.AddYears(50), CertificateSecret);

		return certificate.Generate();
	}
}
