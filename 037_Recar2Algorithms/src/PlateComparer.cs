/*
 * Scores how alike two plate strings are by aligning them at several shifts and summing a score
 * for each position. An exact character match scores 1, and a mismatch scores the value a
 * CharSimilarityTable holds for that ordered character pair, or 0 when the pair is absent. The
 * best raw score is divided by a length chosen by NormalizeMode. The default table is read once
 * from an embedded resource through XmlDataFormat. CharSimilarityKey packs a character pair into a
 * dictionary key, and Save writes the same Dictionary/Similarity layout that Load reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dalledor;
using Dalledor.Storage;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Сравнение строк номеров.
    /// </summary>
    public static class PlateComparer
    {
        /// <summary>
        /// Способ нормализации схожести.
        /// </summary>
        public enum NormalizeMode
        {
            /// <summary>
            /// По большей строке.
            /// </summary>
            Max = 0,

            /// <summary>
            /// По первой строке.
            /// </summary>
            First = 1,

            /// <summary>
            /// По второй строке.
            /// </summary>
            Second = 2,
        }

        /// <summary>
        /// Определяет схожесть двух строк номеров (сравнивает побуквенно).
        /// </summary>
        /// <param name="plate1">1ая строка с номером.</param>
        /// <param name="plate2">2ая строка с номером.</param>
        /// <param name="maxShift">Максимальное кол-во циклических сдвигов для одной из строк.</param>
        /// <param name="normalizeMode">Способ нормализации числа с плавающей точкой, от 0 до 1.</param>
        /// <returns>Величина, характеризующая схожесть двух строк (в пределах от 0 до 1).</returns>
        /// <exception cref="ArgumentException">Строка пустая.</exception>
        /// <exception cref="ArgumentNullException">Строка null.</exception>
        public static double CalcSimilarity(string plate1, string plate2, int maxShift, NormalizeMode normalizeMode = NormalizeMode.Max, ICharSimilarityTable charSimilarityTable = null)
        {
            Argument.IsNeitherNullNorEmpty(plate1, "plate1");
            Argument.IsNeitherNullNorEmpty(plate2, "plate2");

            // Shift 0 compares the strings aligned at their first characters. The loop then tries
            // dropping 1 to maxShift leading characters from each string in turn and keeps the
            // best raw score. A maxShift of 0 or less leaves only the aligned comparison.
            double maxEquals = ComputePlatesSimilarity(plate1, plate2, 0, charSimilarityTable ?? DefaultSymbolSimilarityTable);

            for (int i = 1; i <= maxShift; i++)
            {
                maxEquals = Math.Max(maxEquals, ComputePlatesSimilarity(plate1, plate2, i, charSimilarityTable ?? DefaultSymbolSimilarityTable));
                maxEquals = Math.Max(maxEquals, ComputePlatesSimilarity(plate2, plate1, i, charSimilarityTable ?? DefaultSymbolSimilarityTable));
            }

            // Example: "A123BC" and "123BC" with maxShift 1 score 5 when the first string is
            // shifted by 1. If the table holds nothing for the mismatched pairs, Max mode gives
            // 5/6 ≈ 0.83 and Second mode gives 5/5 = 1.
            return maxEquals / (normalizeMode == NormalizeMode.First ? plate1.Length : normalizeMode == NormalizeMode.Max ? Math.Max(plate1.Length, plate2.Length) : plate2.Length);
        }

        private static double ComputePlatesSimilarity(string plate1, string plate2, int shift,
            ICharSimilarityTable charSimilarityTable)
        {
            double result = 0.0;

            // Only positions present in both strings are compared. If shift is at least plate1's
            // length, minLen is zero or negative and the score is 0.
            int minLen = Math.Min(plate1.Length - shift, plate2.Length);

            for (int i = 0; i < minLen; i++)
            {
                // plate1 is read shift characters ahead, so its first shift characters are
                // skipped. The table is queried with plate1's character first, and
                // CalcSimilarity's second call swaps the strings, so each direction looks up its
                // own ordered pair.
                char char1 = plate1[i + shift];
                char char2 = plate2[i];
                if (char1 == char2)
                {
                    result += 1.0;
                }
                else
                {
                    result += charSimilarityTable[char1, char2];
                }
            }
            return result;
        }

        /// <summary>
        /// Initialized once for the type. LoadFromAssemblyResource returns null when the resource
        /// or its CharSimilarityTable node is missing.
        /// </summary>
        private static ICharSimilarityTable DefaultSymbolSimilarityTable { get; } =
            CharSimilarityTable.LoadFromAssemblyResource(typeof(PlateComparer).Assembly, "Recar2.Algorithms.Resources.SimilarityDictionary.cfg");
    }

    /// <summary>
    /// Ключ пары символов.
    /// </summary>
    internal struct CharSimilarityKey : IEquatable<CharSimilarityKey>
    {
        public static IEqualityComparer<CharSimilarityKey> EqualityComparer { get; } = new KeyComparer();

        /// <summary>
        /// Compares both characters through the == operator and reuses the packed hash.
        /// </summary>
        private sealed class KeyComparer : IEqualityComparer<CharSimilarityKey>
        {
            public bool Equals(CharSimilarityKey x, CharSimilarityKey y)
            {
                return x == y;
            }

            public int GetHashCode(CharSimilarityKey obj)
            {
                return obj.GetHashCode();
            }
        }

        public CharSimilarityKey(char char1, char char2)
        {
            Char1 = char1;
            Char2 = char2;
        }

        public char Char1 { get; }

        public char Char2 { get; }

        public static bool operator ==(CharSimilarityKey left, CharSimilarityKey right)
        {
            return left.Char1 == right.Char1 && left.Char2 == right.Char2;
        }

        public static bool operator !=(CharSimilarityKey left, CharSimilarityKey right)
        {
            return left.Char1 != right.Char1 || left.Char2 != right.Char2;
        }

        public override int GetHashCode()
        {
            // Char1 fills the upper 16 bits and Char2 the lower 16, so every distinct pair gets a
            // distinct hash; ('A','B') gives 0x00410042.
            return Char1 << 16 | Char2;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CharSimilarityKey))
            {
                return false;
            }

            return this == (CharSimilarityKey)obj;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(CharSimilarityKey other)
        {
            return this == other;
        }

        public override string ToString()
        {
            return $"({Char1}, {Char2})";
        }
    }

    /// <summary>
    /// Таблица схожести символов.
    /// </summary>
    internal sealed class CharSimilarityTable : ICharSimilarityTable
    {
        private const string DictionaryStorageName = "Dictionary";

        public static CharSimilarityTable LoadFromAssemblyResource(Assembly assembly, string resourceName)
        {
            // The stream is disposed when loading ends, whether or not a table is found.
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return null;
                }

                return XmlDataFormat.DeserializeFrom(stream, reader =>
                {
                    IObjectStorageReader tableStorage = reader.TryGetChildStorage("CharSimilarityTable");
                    if (tableStorage != null)
                    {
                        var table = new CharSimilarityTable();
                        table.Load(tableStorage);
                        return table;
                    }

                    return null;
                });
            }
        }

        private Dictionary<CharSimilarityKey, double> Dictionary { get; set; }

        public double this[char char1, char char2]
        {
            get
            {
                double result;
                // Lookups are by ordered pair, so ('8','B') and ('B','8') are separate entries. A
                // missing pair, or a table without a dictionary, scores 0.
                if (Dictionary != null && Dictionary.TryGetValue(new CharSimilarityKey(char1, char2), out result))
                {
                    return result;
                }

                return 0.0;
            }
        }

        public void Save(IObjectStorageWriter writer)
        {
            if (Dictionary != null)
            {
                // Each entry is written as a Similarity child of the Dictionary node with Char1,
                // Char2 and Value attributes, the layout Load reads back. A table without a
                // dictionary writes nothing.
                writer.WriteCollection(DictionaryStorageName, "Similarity", Dictionary, (w, kvp) =>
                {
                    w.WriteAttribute("Char1", kvp.Key.Char1);
                    w.WriteAttribute("Char2", kvp.Key.Char2);
                    w.WriteAttribute("Value", kvp.Value);
                });
            }
        }

        public void Load(IObjectStorageReader reader)
        {
            var dictStorage = reader.TryGetChildStorage(DictionaryStorageName);
            if (dictStorage != null)
            {
                // Every child node becomes one entry. Two nodes with the same character pair make
                // ToDictionary throw an ArgumentException.
                Dictionary = dictStorage.GetChildStorages().ToDictionary(node =>
                {
                    var char1 = node.ReadAttribute<char>("Char1");
                    var char2 = node.ReadAttribute<char>("Char2");
                    return new CharSimilarityKey(char1, char2);
                }, node =>
                {
                    return node.ReadAttribute<double>("Value");
                });
            }
            else
            {
                // Without a Dictionary node, any previous entries are dropped and every lookup
                // returns 0.
                Dictionary = null;
            }
        }
    }
}
