using JetBrains.Annotations;
using Dalledor.AppServices;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
	/// <summary>
	/// Provides instances of known plates algorithm.
	/// </summary>
	public class KnownPlatesAlgorithmFactory
	{
		#region Constructors
		/// <summary>
		///     Initializes a new instance of the <see cref="KnownPlatesAlgorithmFactory"/> class.
		/// </summary>
		/// <param name="parametersProvider">
		///     Parameters provider instance.
		/// </param>
		/// <param name="knownPlatesListProvider">
		///     Known plates list provider.
		/// </param>
		public KnownPlatesAlgorithmFactory(IParametersProvider<KnownPlatesAlgorithmParameters> parametersProvider, IKnownPlatesListProvider knownPlatesListProvider)
		{
			// Unlike the algorithm, the factory requires a list provider.
			Argument.IsNotNull(parametersProvider, nameof(parametersProvider));
			Argument.IsNotNull(knownPlatesListProvider, nameof(knownPlatesListProvider));

			ParametersProvider = parametersProvider;
			KnownPlatesListProvider = knownPlatesListProvider;
		}
		#endregion

		#region Properties
		/// <summary>
		///     Gets the parameters provider.
		/// </summary>
		public IParametersProvider<KnownPlatesAlgorithmParameters> ParametersProvider { get; }

		/// <summary>
		///     Provides list of known plates.
		/// </summary>
		public IKnownPlatesListProvider KnownPlatesListProvider { get; }
		#endregion

		#region  Methods

		/// <summary>
		///     Creates new instance of known plates algorithm.
		/// </summary>
		public KnownPlatesAlgorithm CreateAlgorithm()
		{
			// Every algorithm created here shares the same providers, so a change in their
			// parameters or list is seen by all of them.
			return new KnownPlatesAlgorithm(ParametersProvider, KnownPlatesListProvider);
		}
		#endregion
	}
}
