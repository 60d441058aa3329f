/*
 * Describes one detected object by an embedding vector, a colour, a sub-class number and a drawn
 * flag, and decides whether two such descriptions match. Compare uses embedding distance when
 * neither side is drawn and colour distance otherwise. The colour threshold is picked from the
 * colour when the object is constructed. SerializeRoutine writes the fields in a fixed binary
 * layout, and Deserialize reads them back in the same order. Serialize wraps SerializeRoutine so
 * that any failure yields null.
 */
using System;
using System.IO;
using System.Linq;
using Gardalor.Analysis;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Tools;
using CommonTools;
using InteractiveSearch.Common.Indexes;

namespace InteractiveSearch.Common.Indexes
{
	[Serializable, GardalorSerializable]
	public class VehicleIndex : ObjectIndex
	{
		/// <summary>
		/// This field is excluded from [Serializable] serialization; Deserialize rebuilds it by
		/// going through the constructor.
		/// </summary>
		[NonSerialized]
		private readonly float _colorThreshold;

		public VehicleIndex(
			float[] embedding
			, ObjectColor color,
			int objectSubClass,
			bool isDrawn)
		{
			this.Embedding = embedding;
			this.Color = color;
			this.IsDrawn = isDrawn;
			this.ObjectSubClass = objectSubClass;
			_colorThreshold = GetThreshold(this.Color);
		}

		public PossibleClasses ObjectClass => PossibleClasses.Object;

		public int ObjectSubClass { get; }

		public float[] Embedding { get; }

		public ObjectColor Color { get; }

		public bool IsDrawn { get; }

		public bool Compare(
			ObjectIndex index,
			out float dist)
		{
			// Any index that is not a VehicleIndex returns false and leaves dist at
			// float.MaxValue.
			dist = float.MaxValue;
			if (!(index is VehicleIndex idx))
			{
				return false;
			}

			// The embeddings are compared only when neither side is drawn; if either side is
			// drawn, the colours decide.
			if (!idx.IsDrawn && !this.IsDrawn)
			{
				dist = Calculator.Distance(
					this.Embedding,
					idx.Embedding);
				return dist < this.SimilarThreshold;
			}

			// Sub-class 5 on either side rules out a colour match, and dist stays at
			// float.MaxValue.
			if (this.ObjectSubClass == 5 ||
				idx.ObjectSubClass == 5)
			{
				return false;
			}

			dist = Calculator.Distance(
				this.Color,
				idx.Color);

			// The threshold belongs to the caller, so a.Compare(b) and b.Compare(a) can disagree
			// when their colours have different thresholds, for example 10 and 30.
			return dist < this._colorThreshold;
		}

		/// <summary>
		/// This is the constant 94.9; BuildQuery scales it by AcceptThr to about 73.07.
		/// </summary>
		public double SimilarThreshold => GetSimilarThreshold();

		public static double GetSimilarThreshold()
		{
			return 94.9;
		}

		/// <summary>
		/// Copies SerializeRoutine's bytes unchanged through a second stream. Null or empty data,
		/// or any exception, gives null.
		/// </summary>
		public byte[] Serialize()
		{
			try
			{
				var data = this.SerializeRoutine();
				if (data is { Length: > 0 })
				{
					using var ms = new MemoryStream(data.Length);
					using (var writer = new BinaryWriter(ms))
					{
						writer.Write(data, 0, data.Length);
					}

					ms.Flush();

					return ms.ToArray();
				}
			}
			catch (Exception)
			{
				// ignored
			}

			return null;
		}

		/// <summary>
		/// Reads the following in order: an Int32 count, that many doubles narrowed to float, an
		/// Int32 colour length with its bytes, then the optional drawn flag and sub-class. Input of
		/// 4 bytes or less, a non-positive count, or any exception returns null.
		/// </summary>
		public static ObjectIndex Deserialize(
			byte[] serializedData)
		{
			bool idsDrawn = false;
			try
			{
				if (serializedData is { Length: > 4 })
				{
					using var ms = new MemoryStream(serializedData);
					using (var reader = new BinaryReader(ms))
					{
						var len = reader.ReadInt32();
						if (len > 0)
						{
							var embedding = new float[len];
							for (var i = 0; i < len; i++)
							{
								embedding[i] = (float)reader.ReadDouble();
							}

							var colorLen = reader.ReadInt32();
							var color = ObjectColor.Create(
								reader.ReadBytes(colorLen));

							// Data that ends after the colour leaves the drawn flag false.
							if (reader.BaseStream.Position < reader.BaseStream.Length)
							{
								idsDrawn = reader.ReadBoolean();
							}

							var objectSubClass = 0;
							// A missing sub-class field throws, and the exception is swallowed
							// here, so the sub-class stays 0.
							try
							{
								objectSubClass = reader.ReadInt32();
							}
							catch (Exception)
							{
								// ignored
							}

							return new VehicleIndex(embedding, color, objectSubClass, idsDrawn);
						}
					}
				}
			}
			catch (Exception)
			{
				// ignored
			}

			return null;
		}

		/// <summary>
		/// A colour within 0.0001 of one of the six reference colours gets that colour's threshold
		/// (10, 25, 30 or 32); any other colour gets 15.
		/// </summary>
		private static float GetThreshold(
			ObjectColor color)
		{
			if (Calculator.Distance(new ObjectColor(222.0f / 255, 221.0f / 255, 229.0f / 255), color) < 0.0001)
			{
				return 10f;
			}

			if (Calculator.Distance(new ObjectColor(1, 1, 1), color) < 0.0001)
			{
				return 10f;
			}

			if (Calculator.Distance(new ObjectColor(50.0f / 255, 140.0f / 255, 84.0f / 255), color) < 0.0001)
			{
				return 30f;
			}

			if (Calculator.Distance(new ObjectColor(80.0f / 255, 150.0f / 255, 196.0f / 255), color) < 0.0001)
			{
				return 25f;
			}

			if (Calculator.Distance(new ObjectColor(170.0f / 255, 130.0f / 255, 70.0f / 255), color) < 0.0001)
			{
				return 30;
			}

			if (Calculator.Distance(new ObjectColor(240.0f / 255, 186.0f / 255, 36.0f / 255), color) < 0.0001)
			{
				return 32;
			}

			return 15f;
		}

		/// <summary>
		/// A null or empty embedding returns null. Exceptions are logged and return null. A 4-value
		/// embedding writes 4 + 32 bytes before the colour block, because the count is an Int32 and
		/// each value is widened to an 8-byte double.
		/// </summary>
		private byte[] SerializeRoutine()
		{
			try
			{
				if (this.Embedding is { Length: > 0 })
				{
					using var ms = new MemoryStream();
					using (var writer = new BinaryWriter(ms))
					{
						writer.Write(this.Embedding.Length);
						for (var i = 0; i < this.Embedding.Length; i++)
						{
							writer.Write((double)this.Embedding[i]);
						}

						var colorData = this.Color.Serialize();
						writer.Write(colorData.Length);
						writer.Write(colorData);
						writer.Write(this.IsDrawn);
						writer.Write(this.ObjectSubClass);
					}

					ms.Flush();

					return ms.ToArray();
				}
			}
			catch (Exception ex)
			{
				DiagnosticsHub.Current?.LogException(ex, "Error when serializing vehicleindex.");
			}

			return null;
		}
	}
}
