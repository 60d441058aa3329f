/*
 * Describes a named, checkable stage with methods to save changes and reinitialize.
 */
namespace Configurator.TabPermissions
{
	public interface IStage
	{
		string Name { get; }

		bool IsStageChecked { get; set; }

		void SaveChanges();

		void Reinitialize();
	}
}
