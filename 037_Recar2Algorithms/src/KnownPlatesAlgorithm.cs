using System;
using System.Linq;
using JetBrains.Annotations;
using Dalledor.AppServices;
using Dalledor.Diagnostics.Logs;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Represents result of algorithm of known plates similarity
    /// </summary>
    public struct SimilarityResult
    {
        /// <summary>
        /// Gets a value indicating whether this instance is similarity.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is similarity; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsSimilarity { get; }

        /// <summary>
        /// Gets the similarity value.
        /// </summary>
        /// <value>
        /// The similarity value.
        /// </value>
        public Double SimilarityValue { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimilarityResult"/> struct.
        /// </summary>
        /// <param name="isSimilarity">if set to <c>true</c> [is similarity].</param>
        /// <param name="similarityValue">The similarity value. If NaN then computed on the basis of similarity.</param>
        public SimilarityResult(Boolean isSimilarity, Double similarityValue = Double.NaN)
        {
            // Passing NaN means "derive from the flag".
            IsSimilarity = isSimilarity;
            // A derived value is 1.0 when similar and 0.0 otherwise. Any other value is stored
            // unchanged.
            SimilarityValue = Double.IsNaN(similarityValue) ? (IsSimilarity ? 1.0 : 0.0) : similarityValue;
        }

        /// <inheritdoc/>
        public override String ToString()
        {
            return $"IsSimilarity: {IsSimilarity}, value: {SimilarityValue}";
        }
    }

    /// <summary>
    /// Known plates algorithm
    /// </summary>
    public sealed class KnownPlatesAlgorithm
    {
        #region Instance creation

        /// <summary>
        /// Initializes a new instance of the <see cref="KnownPlatesAlgorithm"/> class.
        /// </summary>
        /// <param name="parametersProvider">The parameters provider.</param>
        /// <param name="knownPlatesListProvider">Known plates list provider.</param>
        public KnownPlatesAlgorithm(IParametersProvider<KnownPlatesAlgorithmParameters> parametersProvider, IKnownPlatesListProvider knownPlatesListProvider = null)
        {
            // The list provider is optional. Without one, Lookup always returns null.
            Argument.IsNotNull(parametersProvider, nameof(parametersProvider));
            ParametersProvider = parametersProvider;
            KnownPlatesListProvider = knownPlatesListProvider;
        }
        #endregion

        #region Public properties

        /// <summary>
        ///     Provides parameters for customizing tunable algorithm parameters.
        /// </summary>
        public IParametersProvider<KnownPlatesAlgorithmParameters> ParametersProvider { get; }

        /// <summary>
        ///     Provides list of known plates.
        /// </summary>
        private IKnownPlatesListProvider KnownPlatesListProvider { get; }

        #endregion

        #region  Private fields

        private static readonly ILog Log = LogManager.GetLog(typeof(KnownPlatesAlgorithm));

        #endregion

        #region  Methods

        /// <summary>
        /// Gets the similarity between first and second plate numbers and compares them to minimum similarity parameter.
        /// </summary>
        /// <param name="plate1">The plate 1.</param>
        /// <param name="plate2">The plate 2.</param>
        /// <returns></returns>
        public SimilarityResult GetSimilarity(Plate plate1, Plate plate2)
        {
            Argument.IsNotNull(plate1, nameof(plate1));
            Argument.IsNotNull(plate2, nameof(plate2));

            // Parameters are read once, so both thresholds used in this call come from the same
            // snapshot.
            var parameters = ParametersProvider.Parameters;

            // An undefined plate never goes to the comparer. The result is similar only when both
            // plates are undefined, giving 1.0 or 0.0.
            if (plate1.IsUndefined || plate2.IsUndefined)
            {
                return new SimilarityResult((plate1.IsUndefined && plate2.IsUndefined), Double.NaN);
            }
            else
            {
				// This uses NormalizeMode.Max, whereas Lookup uses NormalizeMode.Second.
				var similarity = PlateComparer.CalcSimilarity(plate1.Number, plate2.Number, parameters.MaxShift, PlateComparer.NormalizeMode.Max);
                // The threshold is inclusive here. With the default 0.7, a similarity of exactly
                // 0.7 counts as similar.
                return new SimilarityResult(similarity >= parameters.MinSimilarity, similarity);
            }
        }

        /// <summary>
        /// Gets the similarity between first and second plate numbers and compares them to minimum similarity parameter.
        /// </summary>
        /// <param name="plate1">The plate 1.</param>
        /// <param name="plate2">The plate 2.</param>
        /// <returns></returns>
        public Boolean IsSimilarity(Plate plate1, Plate plate2)
        {
            return GetSimilarity(plate1, plate2).IsSimilarity;
        }

        /// <summary>
        /// Finds plate number in the store of known plates.
        /// </summary>
        /// <param name="plate">The plate.</param>
        /// <returns>Known plate or null.</returns>
        [CanBeNull]
		public KnownPlate Lookup(String plate)
		{
		    // A missing provider, a null list or an empty list all give null without reading
		    // parameters.
		    if (KnownPlatesListProvider?.KnownPlates == null ||
		        !KnownPlatesListProvider.KnownPlates.Any()) return null;

		    var parameters = ParametersProvider.Parameters;

		    // Starting at MinSimilarity with a strict comparison means a match must exceed the
		    // threshold. Exactly 0.7 is rejected here, unlike in GetSimilarity.
		    Double maxSimilarity = parameters.MinSimilarity;
		    KnownPlate matchedPlate = null;

		    foreach (KnownPlate knownPlate in KnownPlatesListProvider.KnownPlates)
		    {
		        Double similarity = PlateComparer.CalcSimilarity(plate, knownPlate.Plate, parameters.MaxShift, PlateComparer.NormalizeMode.Second);
                // On ties the earlier known plate is kept.
                if (similarity > maxSimilarity)
		        {
		            maxSimilarity = similarity;
		            matchedPlate = knownPlate;

		            // Stops at the first score within 1e-5 of 1.0, because no later plate can beat
		            // it.
		            if (maxSimilarity.AlmostEqual(1.0, 1e-5))
		            {
		                break;
		            }
		        }
		    }

            if (matchedPlate == null) return null;

		    // The message tells an exact match apart from a replacement by a different known
		    // plate.
		    Log.Debug(plate.Equals(matchedPlate.Plate)
	            ? $"Found '{plate}' in known plates (similarity: {maxSimilarity:0.00})."
	            : $"Replaced '{plate}' with '{matchedPlate.Plate}' using known plates (similarity: {maxSimilarity:0.00} > {parameters.MinSimilarity:0.00}).");        

            return matchedPlate;
		}

		#endregion
	}
}
