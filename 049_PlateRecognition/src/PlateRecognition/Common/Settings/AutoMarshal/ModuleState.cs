namespace PlateRecognition.Common.Settings.AutoMarshal
{
	/// <summary>
	/// Order matters, because NotFound is 0 and is the value of an uninitialised field.
	/// </summary>
	public enum ModuleState
	{
		/// <summary>Еще DLL не загружена</summary>
		NotFound,
		/// <summary>DLL загружена, но при инициализации она обнаружила проблемы с её лицензирование (например, нет файла авторизации или USB-ключа)</summary>
		LicenseFileOrUsbKeyNotFound,
		/// <summary>DLL загружена, но при инициализации произошла любая критическая ошибка</summary>
		Error,
		/// <summary>DLL загружена и успешно проинициализирована, она готова к работе</summary>
		Ready
	}
}
