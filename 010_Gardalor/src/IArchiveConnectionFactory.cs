/*
 * Service that opens an archive upload connection to a given URL with basic credentials.
 */
using System;
using Gardalor;
using Gardalor.Config.Services;

public interface IArchiveConnectionFactory : IService
{
	IArchiveUploadConnection CreateConnection(Uri archiveServiceUrl, BasicAuthorizationCredentials credentials);
}
