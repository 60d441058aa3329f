/*
 * Exposes read-only flags and text filters that describe one object search.
 */
namespace Configurator.TabPermissions.ActiveDirectory.Search
{
	public interface ISearchObjectParams
	{
		bool SearchUsers { get; }

		bool SearchGroups { get; }

		string NameFilter { get; }

		string DescriptionFilter { get; }
	}
}
