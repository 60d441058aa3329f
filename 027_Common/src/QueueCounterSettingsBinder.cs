/*
 * Maps the type names found in stored settings onto the current types, so settings saved under
 * other names can still load. Generic lists of zones are matched before the assembly check,
 * because a List`1 comes from the core library and its name only embeds the zone type. Every other
 * name must come from a compatible assembly. A null result leaves the type to the formatter's
 * default resolution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Analysis;
using Gardalor;
using QueueCounter.Common;

class QueueCounterSettingsBinder: System.Runtime.Serialization.SerializationBinder
{
	private const string AssemblyNameMarker = "Common";

	/// <summary>
	/// Метод, вызываемый при десериализации типов данных. Позволяет определить версию настроек по типу и
	/// реализовать перенос старых настроек в новые
	/// </summary>
	/// <param name="assemblyName">Имя сборки</param>
	/// <param name="typeName">Имя типа данных</param>
	/// <returns></returns>
	public override Type BindToType(string assemblyName, string typeName)
	{
		if (typeName.Contains("List`1["))
		{
			if (typeName.Contains(typeof(DetectZoneDef).Name))
				return typeof(List<DetectZoneDef>);
		}

		if (false == IsCompatibleAssembly(assemblyName))
			return null;

		// Matching uses Contains and stops at the first hit, so the order of these checks decides
		// the result when a name contains more than one marker.
		if (typeName.Contains(typeof(DetectZoneDef).Name))
			return typeof(DetectZoneDef);
		if (typeName.Contains("PerspectiveInitialiseSettings"))
			return typeof(PerspectiveSettings);
		if (typeName.Contains(typeof(QcMethod).Name))
			return typeof(QcMethod);
		if (typeName.Contains(typeof(BackgroundSensitivity).Name))
			return typeof(BackgroundSensitivity);
		if (typeName.Contains(typeof(QueueCounterSettings).Name))
			return typeof(QueueCounterSettings);

		return null;
	}
	
	private bool IsCompatibleAssembly(string assemblyName)
	{
		// For example, "Common, Version=..." passes, while "QueueCounter.Common, Version=..."
		// fails because it contains ".Common".
		return assemblyName.Contains(AssemblyNameMarker) && false == assemblyName.Contains(String.Format(".{0}", AssemblyNameMarker));
	}
}
