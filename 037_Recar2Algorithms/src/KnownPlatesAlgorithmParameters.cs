using Dalledor.AppServices;
using Dalledor.Storage;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
	/// <summary>
	///     Represents collection of known plate algorithm parameters.
	/// </summary>
	public class KnownPlatesAlgorithmParameters
	{
		#region Static definitions

		/// <summary>
		///     Gets the parameters serializer instance.
		/// </summary>
		public static IParametersSerializer<KnownPlatesAlgorithmParameters> Serializer { get; } = new SerializerImpl();

		/// <summary>
		///     Gets the default values for known plates algorithm parameters.
		/// </summary>
		public static KnownPlatesAlgorithmParameters Defaults { get; } = new KnownPlatesAlgorithmParameters(0.7, 0);
		#endregion

		#region Instance creation

		/// <summary>
		///     Initializes a new instance of the <see cref="KnownPlatesAlgorithmParameters"/> class.
		/// </summary>
		/// <param name="minSimilarity">Specifies the minimal similarity between two plates.</param>
		/// <param name="maxShift">Maximum symbol shift.</param>
		public KnownPlatesAlgorithmParameters(double minSimilarity, int maxShift)
		{
			// No range check is made here. The 0..1 and 0..3 limits exist only in the settings
			// metadata.
			MinSimilarity = minSimilarity;
			MaxShift = maxShift;
		}
		#endregion

		#region Public properties

		/// <summary>
		///     Gets the minimal similarity between two plates.
		/// </summary>
		public double MinSimilarity { get; }

		/// <summary>
		///     Maximum symbol shift.
		/// </summary>
		public int MaxShift { get; }
		#endregion

		#region Parameters serializer implementation
		/// <summary>
		/// Reads and writes the two parameters as named entries in object storage.
		/// </summary>
		private sealed class SerializerImpl : IParametersSerializer<KnownPlatesAlgorithmParameters>
		{
			public KnownPlatesAlgorithmParameters Load(IObjectStorageReader reader)
			{
				Argument.IsNotNull(reader, nameof(reader));

				// A missing entry falls back to Defaults, that is 0.7 and 0. The key names must
				// match those written in Save.
				return new KnownPlatesAlgorithmParameters(
					reader.TryReadParameter("MinSimilarity", Defaults.MinSimilarity),
					reader.TryReadParameter("MaxShift", Defaults.MaxShift));
			}

			public void Save(KnownPlatesAlgorithmParameters parameters, IObjectStorageWriter writer)
			{
				Argument.IsNotNull(parameters, nameof(parameters));
				Argument.IsNotNull(writer, nameof(writer));

				// These key names form the stored format. Renaming one makes existing stored
				// values load as defaults.
				writer.WriteParameter("MinSimilarity", parameters.MinSimilarity);
				writer.WriteParameter("MaxShift", parameters.MaxShift);
			}
		}
		#endregion
	}
}
