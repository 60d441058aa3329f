using JetBrains.Annotations;
using Dalledor.AppServices;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
	/// <summary>
	///     Represents configuration of known plates algorithm.
	/// </summary>
	public class KnownPlatesAlgorithmConfiguration : SerializableConfiguration<KnownPlatesAlgorithmParameters>
	{
		#region Constructors

		/// <summary>
		///     Initializes a new instance of the <see cref="KnownPlatesAlgorithmConfiguration"/> class.
		/// </summary>
		/// 
		public KnownPlatesAlgorithmConfiguration()
			: base("Algorithms", "KnownPlatesAlgorithm", KnownPlatesAlgorithmParameters.Serializer, KnownPlatesAlgorithmParameters.Defaults)
		{
		}
		#endregion

		#region Methods

		/// <summary>
		///     Creates settings to be applied to algroithm.
		/// </summary>
		/// <returns>
		///     new instance of known plates algorithm settings.
		/// </returns>
		[JetBrains.Annotations.NotNull]
		public KnownPlatesAlgorithmSettings CreateSettings()
		{
			// Each call returns a separate settings instance. It starts from metadata defaults and
			// is then overwritten with the current Parameters.
			var settings = new KnownPlatesAlgorithmSettings();
			settings.Fetch(Parameters);
			return settings;
		}

		#endregion

	}
}
