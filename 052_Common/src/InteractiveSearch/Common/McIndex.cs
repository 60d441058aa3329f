/*
 * Wraps a detector ObjectIndex as a plugin-registered motion-object index with its own format id.
 * SerializeRoutine writes int32 fields: a zero leading count, the version, and then the class,
 * payload length and payload, or a single 0 when there is no index. DeserializeRoutine reads the
 * same layout, skips any length-prefixed blocks the leading count announces, and stops early for
 * V1 data. CountPatternMatches compares this index with the search's deserialized patterns by
 * class, by any-match or by all-match rules.
 */
using System;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving.InteractiveSearch;

namespace InteractiveSearch.Common
{
    /// <summary>
    /// Index structure that specific for detection
    /// </summary>
    [Serializable, GardalorSerializable]
    public class McIndex : MotionObjectIndex, IPlugin
    {
        public ObjectIndex ObjectIndex { get; set; }

        /// <summary>
        /// CountPatternMatches rejects search params whose FormatId is neither this value nor
        /// Guid.Empty.
        /// </summary>
        public override Guid FormatId
        {
            get { return new Guid("AAEFB04F-D85A-4A5F-9F28-78CE494BEDCF"); }
        }

        /// <summary>
        /// Filled from the wrapped index or from serialized data. GetObjectClass reads ObjectIndex
        /// rather than this field.
        /// </summary>
        private PossibleClasses _objectClass;

        public Guid Id
        {
            get { return new Guid("2C7BA1AA-EAD5-4723-85DF-49B10A4B04CD"); }
        }

        public string Name
        {
            get { return "Index V2"; }
        }

        public string Manufacturer
        {
            get { return "Example Vendor"; }
        }

        [Obsolete("НЕ ИСПОЛЬЗОВАТЬ! Костыль для автофака.")]
        public McIndex()
        {
        }

        /// <summary>
        /// The index must be non-null, since its class is read at once.
        /// </summary>
        public McIndex(ObjectIndex index)
        {
            ObjectIndex = index;
            _objectClass = ObjectIndex.ObjectClass;
        }

        /// <summary>
        /// Registers this type with the host as an index format.
        /// </summary>
        public void Initialize(IPluginHost host)
        {
            host.RegisterIndex(GetType());
        }

        protected override bool DeserializeRoutine(byte[] indexData)
        {
            try
            {
                // Null or empty data counts as a failed read.
                if (indexData == null || indexData.Length == 0)
                {
                    return false;
                }
                using (var mem = new System.IO.MemoryStream(indexData))
                using (var reader = new System.IO.BinaryReader(mem))
                {
                    // старая версия всегда имеет запись 0, т.к. используем первые 4 байта как размер http прокса
                    var httpProxySize = reader.ReadInt32();
                    // Each skipped block is an int32 length followed by that many bytes. Data
                    // written by SerializeRoutine has a count of 0, so nothing is skipped.
                    if (httpProxySize > 0)
                    {
                        for (int i = 0; i < httpProxySize; i++)
                        {
                            var count = reader.ReadInt32();
                            reader.ReadBytes(count);
                        }
                    }

                    var version = (McIndexVersion) reader.ReadInt32();
                    // V1 data, or data that ends right after the version, is accepted without
                    // setting the class or the index, so both keep their previous values.
                    if (reader.BaseStream.Position >= reader.BaseStream.Length || version == McIndexVersion.V1Index)
                    {
                        // это индекс без класса(если из памяти), т.е. его можно распознать, но не известно из какого он класса
                        return true;
                    }

                    _objectClass = (PossibleClasses)reader.ReadInt32();
                    // A size of 0, or data that ends after the class, leaves no index. Otherwise
                    // the factory builds one from the class and the payload bytes.
                    if (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        var indexSize = reader.ReadInt32();
                        ObjectIndex = indexSize == 0 ? null : ObjectIndexFactory.Create(_objectClass, reader.ReadBytes(indexSize));
                    }
                    else //вариант когда индексов нет
                        ObjectIndex = null;

                    return true;
                }
            }
            catch (Exception ex)
            {
                DiagnosticsHub.Current?.LogException(ex, "");
            }
            return false;
        }

        protected override byte[] SerializeRoutine()
        {
            try
            {
                // Any exception is logged, and null is returned instead of bytes.
                using (var mem = new System.IO.MemoryStream())
                {
                    using (var writer = new System.IO.BinaryWriter(mem))
                    {
                        writer.Write(0); // httpProxySize для совместимости со старой версией.
                        writer.Write((int)McIndexVersion.V2Index);
                        // Without an index, a single 0 follows the version. On reading, that 0
                        // becomes the class and the missing size gives a null index.
                        if (ObjectIndex != null)
                        {
                            writer.Write((int)ObjectIndex.ObjectClass);
                            var ind = ObjectIndex.Serialize();
                            if (ind != null)
                            {
                                writer.Write(ind.Length);
                                writer.Write(ind);
                            }
                            else writer.Write(0);
                        }
                        else writer.Write(0);
                    }
                    mem.Flush();
                    // ToArray still works after the writer has closed the stream, so the bytes can
                    // be taken outside the writer's using block.
                    return mem.ToArray();
                }
            }
            catch (Exception ex)
            {
                DiagnosticsHub.Current?.LogException(ex, "Error when serminizing index.");
            }
            return null;
        }

        /// <summary>
        /// Returns -1 on a format mismatch and a match count otherwise. avgDist stays
        /// float.MaxValue unless every pattern must match.
        /// </summary>
        public override int CountPatternMatches(object searchSettings, out float avgDist)
        {
            avgDist = float.MaxValue;
            // Any other settings object is replaced by default IndexatorSearchParams.
            if (!(searchSettings is IndexatorSearchParams))
                searchSettings = new IndexatorSearchParams(); //Возьмем дефолтные установки, так мы с формата safe не ошибемся
            var indParams = (IndexatorSearchParams)searchSettings;

            if (indParams.FormatId != FormatId && indParams.FormatId != Guid.Empty)
                return -1;

            var patterns = indParams.DeserializedPatternIndexes;
            // With no patterns, only the class matters. A wanted class of -1 acts as a wildcard,
            // and this method returns the accept count on a class match and 0 otherwise.
            if (patterns.Count == 0)
            {
                var types = indParams.TypeOfObjects;
                if (types.Contains((PossibleClasses)(-1)) || types.Contains(GetObjectClass()))
                    return indParams.GetSimilarCountToAcceptForIndexator();
                return 0;
            }

            // Under OR, the first matching pattern ends the loop and the accept count is returned,
            // while no match gives 0.
            if (indParams.SearchCondition == SearchPatternCondition.OR)
            {
                if (indParams.DeserializedPatternIndexes == null || indParams.DeserializedPatternIndexes.Count==0) return indParams.GetSimilarCountToAcceptForIndexator();

                // если должно хотя бы одно совпадать, то заканчиваем когда нашли хотя бы одно совпадение.
                // убрано вычисление avgDist, т.к. оно работает только с маской совпадения
                bool isFound = false;
                foreach (McIndex pattern in indParams.DeserializedPatternIndexes)
                {
                    float curAvgDist;
                    if (ObjectIndex.Compare(pattern.ObjectIndex, out curAvgDist))
                    {
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                    return 0;

                return indParams.GetSimilarCountToAcceptForIndexator();
            }

            // всё должно совпадать
            var usedPatterns = 0;
            avgDist = 0;
            foreach (McIndex pattern in patterns)
            {
                float curAvgDist;
                if (ObjectIndex.Compare(pattern.ObjectIndex, out curAvgDist))
                {
                    usedPatterns++;
                }
                avgDist += curAvgDist;
            }

            if (patterns.Count > 0)
                avgDist = avgDist / patterns.Count;

            return usedPatterns;
        }

        /// <summary>
        /// -1 marks an unknown class when no index is wrapped.
        /// </summary>
        public override PossibleClasses GetObjectClass()
        {
            return ObjectIndex == null ? (PossibleClasses)(-1) : ObjectIndex.ObjectClass;
        }

        public override int GetObjectSubClass()
        {
            return ObjectIndex.ObjectSubClass;
        }
    }
}
