using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.Analysis;
using Gardalor.Tools;

namespace InteractiveSearch.Common.Indexes
{
    /// <summary>
    /// A person's index: the embedding of the person's picture, or, for a person drawn in the search
    /// dialog, the colours of the drawing. Serialized like VehicleIndex, with a list of colours.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class PersonIndex : ObjectIndex
    {
        private const float ColorThreshold = 15f;

        public PersonIndex(float[] embedding, List<ObjectColor> colors, int objectSubClass, bool isDrawn)
        {
            Embedding = embedding;
            Colors = colors ?? new List<ObjectColor>();
            ObjectSubClass = objectSubClass;
            IsDrawn = isDrawn;
        }

        public PossibleClasses ObjectClass => PossibleClasses.Person;

        public int ObjectSubClass { get; }

        public float[] Embedding { get; }

        public List<ObjectColor> Colors { get; }

        public bool IsDrawn { get; }

        public double SimilarThreshold => VehicleIndex.GetSimilarThreshold();

        /// <summary>Two pictures are matched by embedding distance, a drawing by the mean distance of its colours.</summary>
        public bool Compare(ObjectIndex index, out float dist)
        {
            dist = float.MaxValue;
            if (!(index is PersonIndex other))
            {
                return false;
            }
            if (!IsDrawn && !other.IsDrawn)
            {
                dist = Calculator.Distance(Embedding, other.Embedding);
                return dist < SimilarThreshold;
            }
            int count = Math.Min(Colors.Count, other.Colors.Count);
            if (count == 0)
            {
                return false;
            }
            dist = Enumerable.Range(0, count).Average(i => Calculator.Distance(Colors[i], other.Colors[i]));
            return dist < ColorThreshold;
        }

        /// <summary>Null when there is no embedding.</summary>
        public byte[] Serialize()
        {
            if (Embedding == null || Embedding.Length == 0)
            {
                return null;
            }
            using (var ms = new MemoryStream())
            {
                using (var writer = new BinaryWriter(ms))
                {
                    writer.Write(Embedding.Length);
                    foreach (float value in Embedding)
                    {
                        writer.Write((double)value);
                    }
                    writer.Write(Colors.Count);
                    foreach (ObjectColor color in Colors)
                    {
                        writer.Write(color.Serialize());
                    }
                    writer.Write(IsDrawn);
                    writer.Write(ObjectSubClass);
                }
                return ms.ToArray();
            }
        }

        /// <summary>Null for data that can't be read.</summary>
        public static ObjectIndex Deserialize(byte[] serializedData)
        {
            try
            {
                using (var reader = new BinaryReader(new MemoryStream(serializedData)))
                {
                    var embedding = new float[reader.ReadInt32()];
                    for (int i = 0; i < embedding.Length; i++)
                    {
                        embedding[i] = (float)reader.ReadDouble();
                    }
                    var colors = new List<ObjectColor>();
                    for (int count = reader.ReadInt32(); colors.Count < count;)
                    {
                        colors.Add(ObjectColor.Create(reader.ReadBytes(12)));
                    }
                    bool isDrawn = reader.ReadBoolean();
                    return new PersonIndex(embedding, colors, reader.ReadInt32(), isDrawn);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
