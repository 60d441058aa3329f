using Gardalor;
using Gardalor.ClientServer;
using ConfigStorage.StorageProviding;

/// <summary>
/// Supplies the storage location and opens connections to the config server.
/// </summary>
internal interface IStorageProvider : IService
{
	bool IsStorageAvailable();

	StorageInfo GetStorageInfo();

	void SetStorageInfo(AuthInfo authInfo, StorageInfo storageInfo);

	IConfigServerConnection GetServerConnection();

	/// <summary>
	/// Overloads narrow the connection by credentials and then by explicit server URLs.
	/// </summary>
	IConfigServerConnection GetServerConnection(AuthInfo authInfo);

	IConfigServerConnection GetServerConnection(AuthInfo authInfo, ServerUrls serverUrls);

	/// <summary>
	/// Raised after the storage's address was overwritten, so connections to the storage change.
	/// </summary>
	System.Action StorageInfoOverwritten { get; set; }
}
