/*
 * Searches the motionobjects table for frame parts that match interactive search parameters.
 * SearchFrameParts opens a connection, has BuildQuery assemble a parameterised statement, and
 * turns each row into a FramePartLink. BuildQuery combines per-source time windows, an optional
 * archive lower bound, and class and sub-class filters. It can also add a rectangle overlap test
 * and, for a single person or object pattern, a cube distance filter against moembeddings. Results
 * are sorted by time and id and capped at objectsNum rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Media;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.RealTimeFrameProviding;
using CommonTools;
using InteractiveSearch.Common;
using InteractiveSearch.Common.Indexes;
using Npgsql;

internal static class InteractiveSearchQuery
{
	/// <summary>
	/// This scale is applied to the pattern's SimilarThreshold; for a vehicle pattern 94.9 * 0.77
	/// gives about 73.07 as the cube distance limit.
	/// </summary>
	private const double AcceptThr = .77;

	/// <summary>
	/// Returns the number of links found. Any exception is logged and gives 0, while fpLinks keeps
	/// the rows read before the failure.
	/// </summary>
	public static int SearchFrameParts(
		PostgresConnectionFactory con,
		List<Guid> sourceIds,
		InteractiveSearchParams searchInfo,
		DateTime minArcTime,
		out List<FramePartLink> fpLinks)
	{
		fpLinks = new List<FramePartLink>();
		try
		{
			using (var conn = con.OpenConnection())
			using (var npgsqlCommand = new NpgsqlCommand(string.Empty, conn))
			{
				BuildQuery(
					npgsqlCommand,
					sourceIds,
					searchInfo,
					minArcTime);

				using (var reader = npgsqlCommand.ExecuteReader())
				{
					while (reader.Read())
					{
						// Ordinals follow the motionobjects column order (timestmp 0, srcid 1,
						// id 4, trackid 5, l..b 6-9, data 10); with the embeddings join, select *
						// appends moembeddings columns after these.
						var srcId = Guid.Parse(reader.GetString(1));
						var id = Guid.Parse(reader.GetString(4));
						// Timestamps are stored as DateTime.ToBinary values, so FromBinary
						// restores them together with their Kind.
						var timestamp = DateTime.FromBinary(reader.GetInt64(0));
						var l = reader.GetDouble(6);
						var t = reader.GetDouble(7);
						var r = reader.GetDouble(8);
						var b = reader.GetDouble(9);
						var motionObjectData = (byte[])reader.GetValue(10);
						// A NULL trackid becomes Guid.Empty as the group id.
						var groupId = reader.IsDBNull(5) ? Guid.Empty : Guid.Parse(reader.GetString(5));
						// The rectangle is rebuilt from the stored left-top and right-bottom
						// corners; no image bytes are attached, only the motion object data.
						var fpl = new FramePartLink(
							srcId,
							id,
							timestamp,
							(byte[])null,
							new Rect(
								new Point(l, t),
								new Point(r, b)),
							motionObjectData,
							FramePartLinkType.MotionObject)
						{
							GroupId = groupId
						};
						fpLinks.Add(fpl);
					}
				}
			}

			return fpLinks.Count;
		}
		catch (Exception ex)
		{
			DiagnosticsHub.Current?.LogException(
				ex, 
				"");
			return 0;
		}
	}

	private static void BuildQuery(
		NpgsqlCommand cmd,
		List<Guid> sourceIds,
		InteractiveSearchParams searchInfo,
		DateTime minArcTime)
	{
		string sourcesQuery = "";
		// Each source adds one OR-ed clause with its own numbered parameters, and its window
		// excludes the start time but includes the end. Source i takes its times from
		// ChannelParams[i], so that list must line up with sourceIds by index. A shorter
		// ChannelParams throws, which SearchFrameParts turns into 0.
		for (var i = 0; i < sourceIds.Count; i++)
		{
			var sourceId = sourceIds[i].ToString();
			if (i > 0)
			{
				sourcesQuery += " OR ";
			}

			sourcesQuery += $"(mo.srcid = @srcid{i} and mo.timestmp > @starttime{i} and mo.timestmp <= @endtime{i})";
			cmd.Parameters.AddWithValue($"@srcid{i}", sourceId);
			var timeParamStart = new NpgsqlParameter($"@starttime{i}", DbType.Int64)
			{
				Value = searchInfo.ChannelParams[i].FromTime.ToBinary()
			};
			cmd.Parameters.Add(timeParamStart);

			var timeParamEnd = new NpgsqlParameter($"@endtime{i}", DbType.Int64)
			{
				Value = searchInfo.ChannelParams[i].ToTime.ToBinary()
			};
			cmd.Parameters.Add(timeParamEnd);
		}

		//embeddings & classes
		var desiredClasses = new List<PossibleClasses>();
		var desiredSubClasses = new List<int>();
		bool needEmb = false;
		float[] desiredEmb1 = null;
		float[] desiredEmb2 = null;
		double desiredEmbThr = 0;
		List<ObjectColor> colors = null;
		if (searchInfo.IndexatorParams != null)
		{
			desiredClasses = searchInfo.IndexatorParams.GetDesiredClasses();
			desiredSubClasses = searchInfo.IndexatorParams.GetDesiredSubClasses();
			var indexatorParams = searchInfo.IndexatorParams;
			// The embedding filter applies only when exactly one class, Person or Object, is
			// wanted and a pattern exists; only the first pattern is used, cast to McIndex.
			if (desiredClasses.Count == 1 &&
				(desiredClasses[0] == PossibleClasses.Person || desiredClasses[0] == PossibleClasses.Object) &&
				indexatorParams.DeserializedPatternIndexes.Count > 0)
			{
				var idx = ((McIndex)indexatorParams.DeserializedPatternIndexes[0]).ObjectIndex;
				float[] emb = null;
				if (idx is PersonIndex)
				{
					emb = (idx as PersonIndex)!.Embedding;
					desiredEmbThr = idx.SimilarThreshold * AcceptThr;
					if ((idx as PersonIndex).IsDrawn)
					{
						colors = (idx as PersonIndex)!.Colors;
					}
				}

				if (idx is VehicleIndex)
				{
					emb = (idx as VehicleIndex)!.Embedding;
					desiredEmbThr = idx.SimilarThreshold * AcceptThr;
					if ((idx as VehicleIndex)!.IsDrawn)
					{
						colors = new List<ObjectColor>
						{
							(idx as VehicleIndex)!.Color, (idx as VehicleIndex)!.Color
						};
					}
				}

				// A drawn pattern sets colors, which skips the embedding filter entirely.
				if (colors == null && emb is { Length: > 0 })
				{
					// The pattern is split into halves to match feat1 and feat2: with 9 values,
					// desiredEmb1 gets values 0-3, desiredEmb2 gets 4-7, and value 8 is dropped.
					desiredEmb1 = new float[emb.Length / 2];
					for (int i = 0; i < desiredEmb1.Length; i++)
					{
						desiredEmb1[i] = emb[i];
					}

					desiredEmb2 = new float[emb.Length / 2];
					for (int i = 0; i < desiredEmb2.Length; i++)
					{
						desiredEmb2[i] = emb[i + emb.Length / 2];
					}

					needEmb = true;
				}
			}
		}

		var whereMinArcTime = "";
		// DateTime.MinValue means no lower archive bound.
		if (minArcTime != DateTime.MinValue)
		{
			whereMinArcTime = $"AND mo.timestmp >= @minArcTime";
			var timeParamStart = new NpgsqlParameter($"@minArcTime", DbType.Int64)
			{
				Value = minArcTime.ToBinary()
			};
			cmd.Parameters.Add(timeParamStart);
		}

		var mainClassesStr = WhereMainClasses(desiredClasses);
		var mainSubClassesStr = WhereMainSubClasses(desiredSubClasses);

		var mainClassesWhere = mainClassesStr != "" ? "AND " + mainClassesStr : "";
		var mainSubClassesWhere = mainSubClassesStr != "" ? "AND " + mainSubClassesStr : "";
		// The implicit join with moembeddings is added only together with the embedding filter,
		// and both halves must fall below the same threshold.
		var subQuery = needEmb ? $", moembeddings me" : "";
		var subQueryWhere = needEmb ? $"AND mo.id = me.moid" : "";
		var colorsQuery = "";
		var embQuery = needEmb ? "AND cube(me.feat1) <-> cube(@pattEmb1) < @embThr AND cube(me.feat2) <-> cube(@pattEmb2) < @embThr " : "";

		if (needEmb)
		{
			cmd.Parameters.AddWithValue("@embThr", desiredEmbThr);
			cmd.Parameters.AddWithValue("@pattEmb1", desiredEmb1);
			cmd.Parameters.AddWithValue("@pattEmb2", desiredEmb2);
		}

		// Rect takes x, y, width and height, so the reference box spans 0.01 to 1.0 on both axes.
		// The filter is added only when the place does not contain that box, and it keeps rows
		// whose box overlaps the place, including boxes that merely touch it.
		var whereRect = !searchInfo.place.Contains(new Rect(0.01, 0.01, 0.99, 0.99));
		var rectMOQuery = "";
		if (whereRect)
		{
			rectMOQuery =
				"AND @r >= l AND @b >= t AND @l <= r AND @t <= b";
			cmd.Parameters.AddWithValue("@r", searchInfo.place.Right);
			cmd.Parameters.AddWithValue("@b", searchInfo.place.Bottom);
			cmd.Parameters.AddWithValue("@l", searchInfo.place.Left);
			cmd.Parameters.AddWithValue("@t", searchInfo.place.Top);
		}

		// Classes, sub-classes and the limit are inlined as integers, while everything else goes
		// through parameters. Ordering by timestmp and then id decides which rows survive the cap.
		var query =
			$"select * from motionobjects mo" + subQuery + $" where ({sourcesQuery}) " + subQueryWhere + $" {whereMinArcTime} {mainClassesWhere} {mainSubClassesWhere}" + $" {rectMOQuery} {colorsQuery} {embQuery}ORDER BY mo.timestmp, mo.id limit {searchInfo.objectsNum};";
		cmd.CommandText = query;
	}


	/// <summary>
	/// For two classes this gives (mo.objtype = a OR mo.objtype = b) with their enum values; an
	/// empty list gives an empty string, so no class filter is applied.
	/// </summary>
	private static string WhereMainClasses(IReadOnlyList<PossibleClasses> desiredClasses)
	{
		string retVal = "";

		if (desiredClasses.Count > 0)
		{
			retVal = "(";
			for (var i = 0; i < desiredClasses.Count; i++)
			{
				if (i > 0)
				{
					retVal += " OR ";
				}

				retVal += $"mo.objtype = {(int)desiredClasses[i]}";
			}

			retVal += ")";
		}

		return retVal;
	}

	/// <summary>
	/// Null, empty, or a list whose first value is 0 gives no filter. A 0 later in the list still
	/// counts, so [3, 0] yields (mo.objsubtype = 3 OR mo.objsubtype = 0).
	/// </summary>
	private static string WhereMainSubClasses(IReadOnlyList<int> desiredSubClasses)
	{
		if (desiredSubClasses == null ||
			desiredSubClasses.Count == 0)
		{
			return "";
		}

		if (desiredSubClasses[0] == 0)
		{
			return "";
		}

		var retVal = "(";
		for (var i = 0; i < desiredSubClasses.Count; i++)
		{
			if (i > 0)
			{
				retVal += " OR ";
			}

			retVal += $"mo.objsubtype = {desiredSubClasses[i]}";
		}

		retVal += ")";

		return retVal;
	}
}
