/*
 * Exposes a read-only pair of full user name and password.
 */
namespace Configurator.TabPermissions.ActiveDirectory.ViewModel
{
	internal interface ICredentials
	{
		string FullUserName { get; }

		string Password { get; }
	}
}
