using System.Collections.Generic;
using System.Linq;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    ///     Provides helper methods for recognized plate numbers and symbols.
    /// </summary>
    public static class AlgorithmExtensions
    {
        /// <summary>
        ///     Checks whether the symbol marks an unrecognized character.
        /// </summary>
        public static bool IsUnrecognized(this char symbol)
        {
            // '#' is the placeholder the recognizer puts in place of a character it could not
            // read.
            return symbol == '#';
        }

        /// <summary>
        ///     Returns the number of unrecognized symbols in the plate number.
        /// </summary>
        public static int UnrecognizedSymbolCount(this string plateNumber)
        {
            // Each '#' counts once. For example, "A1#2#" gives 2. A null plate number makes Count
            // throw ArgumentNullException.
            return plateNumber.Count(symbol => symbol.IsUnrecognized());
        }

        /// <summary>
        ///     Returns the number of recognized symbols in the plate number.
        /// </summary>
        public static int RecognizedSymbolCount(this string plateNumber)
        {
            // The recognized count plus the unrecognized count always equals Length. For example,
            // "A1#2" gives 3.
            return plateNumber.Count(symbol => !symbol.IsUnrecognized());
        }

        /// <summary>
        ///     Returns the number of recognized symbols in the sequence.
        /// </summary>
        public static int RecognizedSymbolCount(this IEnumerable<Symbol> symbols)
        {
            Argument.IsNotNull(symbols, nameof(symbols));

            // Uses the same '#' rule as IsUnrecognized, applied to each Symbol's Char.
            return symbols.Count(symbol => symbol.Char != '#');
        }
    }
}
