using GUISDK.Helpers;

namespace Configurator.Common
{
	/// <summary>
	/// Представляет собой точку доступа к независимой группе настроек конфигуратора.
	/// Дочерний класс должен реализовывать методы налива настроек в конфиг и вычитывания настроек из конфига.
	/// </summary>
	public abstract class ConfigEditorVm : BaseViewModel
	{
		/// <summary>
		/// Обещает вычитать в настройки из конфига.
		/// </summary>
		public virtual void SaveConfigSettings()
		{
		}

		/// <summary>
		/// Обещает налить настройки в конфиг.
		/// </summary>
		public virtual void ApplyConfigSettings()
		{
		}
	}
}
