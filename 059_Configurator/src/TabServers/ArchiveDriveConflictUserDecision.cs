namespace Configurator.TabServers
{
	/// <summary>
	/// The choice made when a drive already holds an archive; None means no choice was made.
	/// </summary>
	public enum ArchiveDriveConflictUserDecision
	{
		None,
		Append, // Присоединить найденный на диске архив
		Delete, // Удалить архив на диске полностью
		Disable // Отключить диск(только архивирование, заменить на эмергенси)
	}
}
