using System.Collections.Generic;
using System.Linq;

namespace Gardalor
{
    /// <summary>
    /// Makes a name that is not among the names already taken by adding a number through a suffix
    /// format (" {0}", " ({0})").
    /// </summary>
    public static class UniqueNameGenerator
    {
        /// <summary>
        /// The name itself when it is free, else the name with the suffix of the first free number
        /// from 1.
        /// </summary>
        public static string GenerateUniqueName(string name, IEnumerable<string> existingNames, string suffixFormat)
        {
            var taken = new HashSet<string>(existingNames ?? Enumerable.Empty<string>());
            if (!taken.Contains(name))
            {
                return name;
            }
            int number = 1;
            while (taken.Contains(name + string.Format(suffixFormat, number)))
            {
                number++;
            }
            return name + string.Format(suffixFormat, number);
        }
    }
}
