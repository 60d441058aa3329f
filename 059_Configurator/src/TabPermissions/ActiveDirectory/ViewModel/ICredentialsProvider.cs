/*
 * Returns a bool and passes the credentials back through an out parameter.
 */
namespace Configurator.TabPermissions.ActiveDirectory.ViewModel
{
	internal interface ICredentialsProvider
	{
		bool TryGetCredentials(out ICredentials credentials);
	}
}
