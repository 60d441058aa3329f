/*
 * Bundles the plugin tool set, plate database cache and database presenter that client code
 * shares.
 */
using PlateRecognition.Client.CarDatabase;

namespace PlateRecognition.Client.Common
{
	internal interface ICarContext
	{
		Gardalor.IPluginClientToolSet PluginToolSet { get; }
		PlateDatabaseClientCache ClientCache { get; }
		ICarDatabasePresenter DatabasePresenter { get; }
	}
}
