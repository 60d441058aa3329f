/*
 * Three user account kinds with explicit numeric codes 0 to 2.
 */
namespace ConfigStorage.Rest.Configure.Objects.System
{
	internal enum RestUserType
	{
		Standart = 0,
		ActiveDirectory = 1,
		Union = 2
	}
}
