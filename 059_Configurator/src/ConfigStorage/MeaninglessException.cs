/*
 * Serializable exception with only a parameterless constructor; its type alone carries meaning.
 */
using System;

#nullable enable

namespace Configurator.ConfigStorage
{
	[Serializable]
	public class MeaninglessException : ApplicationException
	{
		public MeaninglessException() : base()
		{ }
	}
}
