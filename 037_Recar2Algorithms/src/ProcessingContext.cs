using System;
using System.Threading;
using JetBrains.Annotations;
using Dalledor.Primitives;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    ///     Provides parameters and side effects to plate detection algorithms.
    /// </summary>
    public class ProcessingContext
    {

        #region Construnctors
        /// <summary>
        ///     Initializes a new instance of the <see cref="ProcessingContext"/> class.
        /// </summary>
        /// <param name="requester">
        ///     Provides name of method that called this context creation.
        /// </param>
        /// <param name="strategy">
        ///     Processing strategy.
        /// </param>
        /// <param name="cancellationToken">
        ///     Cancellation token.
        /// </param>
        public ProcessingContext([NotNull] String requester, ProcessingStrategy strategy, CancellationToken cancellationToken)
        {
            // NotNull is an analysis hint only. Nothing here rejects a null requester.
            Requester = requester;
            Strategy = strategy;
            // Of all the properties, only MinPlateSize and MaxPlateSize can change after
            // construction. A default token is never cancelled.
            CancellationToken = cancellationToken;
        }
        #endregion

        #region Properties

        /// <summary>
        ///     Returns requester name.
        /// </summary>
        public String Requester { get; }

        /// <summary>
        ///     Returns prefered processing strategy.
        /// </summary>
        public ProcessingStrategy Strategy { get; }

        /// <summary>
        ///     Gets or sets the minimal accepted plate size.
        /// </summary>
        public Size MinPlateSize { get; set; }

        /// <summary>
        ///     Gets or sets the maximum accepted plate size.
        /// </summary>
        public Size MaxPlateSize { get; set; }
        
        /// <summary>
        ///     Task cancellation token.
        /// </summary>
        public CancellationToken CancellationToken { get; }

        #endregion
    }
}
