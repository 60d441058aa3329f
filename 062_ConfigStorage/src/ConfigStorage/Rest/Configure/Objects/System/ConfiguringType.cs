/*
 * Three configuring roles with explicit numeric codes 0 to 2.
 */
namespace ConfigStorage.Rest.Configure.Objects.System
{
	internal enum ConfiguringType
	{
		SeniorAdmin = 0,
		JuniorAdmin = 1,
		Operator = 2
	}
}
