/*
 * Connects the queue counter to the host's settings compatibility mechanism. Deserialize passes
 * the raw bytes and a QueueCounterSettingsBinder to
 * _cvnKSPHzigAUEfuafAOnRyUunRk._hGE2cJBEHos4Vh7L3GDhlwETR9c and returns its result unchanged.
 */
using Gardalor;
using Gardalor.Analysis;

/// <summary>
/// Класс, обеспечивающий совместимость настроек для различных версий DLL
/// </summary>
public class QueueCounterSettingsCompatibilityAttribute: AnalystSettingsCompatibilityAttribute
{		
	/// <summary>
	/// Метод, вызываемый перед загрузкой настроек (реализация метода по логической десериализации)
	/// </summary>
	/// <param name="buffer">Буфер, содержащий физическое представление настроек, полученное от клиента</param>
	/// <returns>Объект, содержащий настройки аналитика</returns>
	public override object Deserialize(byte[] buffer)
	{
	    // A new binder is created for each call; it holds only a constant, so nothing carries over
	    // between loads.
	    object settings = _cvnKSPHzigAUEfuafAOnRyUunRk._hGE2cJBEHos4Vh7L3GDhlwETR9c(buffer, new QueueCounterSettingsBinder());

		return settings;
	}
}
