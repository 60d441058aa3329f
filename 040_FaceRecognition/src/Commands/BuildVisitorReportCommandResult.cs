/*
 * Carries visitor-report figures back from a report request: visitor totals by slot, plus counts
 * by gender, age range and emotion, each in a plain and a unique version. It also holds whether
 * building is still running, a report id and a progress value. The static MergeResults folds
 * several partial results into one by adding lists slot by slot and dictionaries key by key, while
 * the status fields come from the last input. JsonObject with MemberSerialization.Fields makes
 * Json.NET write the private fields rather than the getter properties, so the field names define
 * the JSON shape.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	[JsonObject(MemberSerialization.Fields)]
	public class BuildVisitorReportCommandResult : FaceCommandResult
	{
		/// <summary>
		/// Counts indexed by position; MergeResults adds values that share an index, so a position
		/// means the same slot across all partial results.
		/// </summary>
		private readonly List<int> _visitorsCounts;
		private readonly List<int> _uniqueVisitorsCounts;
		private readonly Dictionary<FaceGender, int> _genderCounts;
		private readonly Dictionary<FaceGender, int> _uniqueGenderCounts;
		private readonly Dictionary<SelectedAgeRangeUpperValue, int> _ageCounts;
		private readonly Dictionary<SelectedAgeRangeUpperValue, int> _uniqueAgeCounts;
		private readonly Dictionary<SelectedEmotion, int> _emotionCounts;
		private readonly Dictionary<SelectedEmotion, int> _uniqueEmotionCounts;

		private readonly bool _isReportBuildingExecuting;
		private readonly Guid _reporId;
		private readonly double _currentProgress;

		public List<int> VisitorsCounts
		{
			get { return _visitorsCounts; }
		}

		public List<int> UniqueVisitorsCounts
		{
			get { return _uniqueVisitorsCounts; }
		}

		public Dictionary<FaceGender, int> GenderCounts
		{
			get { return _genderCounts; }
		}

		public Dictionary<FaceGender, int> UniqueGenderCounts
		{
			get { return _uniqueGenderCounts; }
		}

		public Dictionary<SelectedAgeRangeUpperValue, int> AgeCounts
		{
			get { return _ageCounts; }
		}

		public Dictionary<SelectedAgeRangeUpperValue, int> UniqueAgeCounts
		{
			get { return _uniqueAgeCounts; }
		}

		public Dictionary<SelectedEmotion, int> EmotionCounts
		{
			get { return _emotionCounts; }
		}

		public Dictionary<SelectedEmotion, int> UniqueEmotionCounts
		{
			get { return _uniqueEmotionCounts; }
		}

		public bool IsReportBuildingExecuting
		{
			get { return _isReportBuildingExecuting; }
		}

		public Guid ReporId
		{
			get { return _reporId; }
		}

		public double CurrentProgress
		{
			get { return _currentProgress; }
		}

		/// <summary>
		/// Parameter order differs from field order: the gender and age dictionaries come before
		/// the unique visitor list, so callers must follow this sequence, as MergeResults does. No
		/// error message is forwarded, so ErrorMessage stays null.
		/// </summary>
		public BuildVisitorReportCommandResult(List<int> visitorsCounts, Dictionary<FaceGender, int> genderCounts, Dictionary<SelectedAgeRangeUpperValue, int> ageCounts,
			List<int> uniqueVisitorsCounts, Dictionary<FaceGender, int> uniqueGenderCounts, Dictionary<SelectedAgeRangeUpperValue, int> uniqueAgeCounts,
			Dictionary<SelectedEmotion, int> emotionCounts, Dictionary<SelectedEmotion, int> uniqueEmotionCounts,
			bool isReportBuildingExecuting, Guid reportId, double currentProgress, bool isCommandFail = false, bool isModuleLoadingFail = false) : base(isCommandFail, isModuleLoadingFail)
		{
			_visitorsCounts = visitorsCounts;
			_uniqueVisitorsCounts = uniqueVisitorsCounts;
			_genderCounts = genderCounts;
			_uniqueGenderCounts = uniqueGenderCounts;
			_ageCounts = ageCounts;
			_uniqueAgeCounts = uniqueAgeCounts;
			_emotionCounts = emotionCounts;
			_uniqueEmotionCounts = uniqueEmotionCounts;
			_isReportBuildingExecuting = isReportBuildingExecuting;
			_reporId = reportId;
			_currentProgress = currentProgress;
		}

		/// <summary>
		/// Empty result with fresh collections. The other fields keep their defaults, so
		/// IsReportBuildingExecuting is false, ReporId is Guid.Empty and CurrentProgress is 0,
		/// whereas merging an empty input gives progress 1.
		/// </summary>
		public BuildVisitorReportCommandResult() : base(false, false)
		{
			_visitorsCounts = new List<int>();
			_uniqueVisitorsCounts = new List<int>();
			_genderCounts = new Dictionary<FaceGender, int>();
			_uniqueGenderCounts = new Dictionary<FaceGender, int>();
			_ageCounts = new Dictionary<SelectedAgeRangeUpperValue, int>();
			_uniqueAgeCounts = new Dictionary<SelectedAgeRangeUpperValue, int>();
			_emotionCounts = new Dictionary<SelectedEmotion, int>();
			_uniqueEmotionCounts = new Dictionary<SelectedEmotion, int>();
		}

		/// <summary>
		/// Every input's collections must be non-null, because AddRange and foreach throw on null.
		/// Failure flags of the inputs are not carried over, so the merged result is built with
		/// both flags false. An empty input list gives empty collections, false, Guid.Empty and
		/// progress 1.
		/// </summary>
		public static BuildVisitorReportCommandResult MergeResults(IReadOnlyList<BuildVisitorReportCommandResult> results)
		{
			var visitorsCounts = new List<int>();
			var uniqueVisitorsCounts = new List<int>();
			var genderCounts = new Dictionary<FaceGender, int>();
			var uniqueGenderCounts = new Dictionary<FaceGender, int>();
			var ageCounts = new Dictionary<SelectedAgeRangeUpperValue, int>();
			var uniqueAgeCounts = new Dictionary<SelectedAgeRangeUpperValue, int>();
			var emotionCounts = new Dictionary<SelectedEmotion, int>();
			var uniqueEmotionCounts = new Dictionary<SelectedEmotion, int>();
			var isReportBuildingExecuting = false;
			var reporId = Guid.Empty;
			// Starts at 1 so that an empty merge reports completion; any input overwrites it.
			var currentProgress = 1d;

			foreach (var currResult in results)
			{
				// An empty accumulator takes a copy of the current list; after that, lists are
				// added slot by slot.
				if (visitorsCounts.Count == 0)
				{
					visitorsCounts.AddRange(currResult.VisitorsCounts);
				}
				else
				{
					// Adds the overlapping slots and appends the tail of a longer list, so lengths
					// may differ. Example: accumulated [2, 3] merged with [1, 1, 4] gives [3, 4,
					// 4].
					for (var i = 0; i < currResult.VisitorsCounts.Count; ++i)
					{
						if (i < visitorsCounts.Count)
						{
							visitorsCounts[i] += currResult.VisitorsCounts[i];
						}
						else
						{
							visitorsCounts.Add(currResult.VisitorsCounts[i]);
						}
					}
				}

				// Same slot-wise merge, applied to the unique visitor counts.
				if (uniqueVisitorsCounts.Count == 0)
				{
					uniqueVisitorsCounts.AddRange(currResult.UniqueVisitorsCounts);
				}
				else
				{
					for (var i = 0; i < currResult.UniqueVisitorsCounts.Count; ++i)
					{
						if (i < uniqueVisitorsCounts.Count)
						{
							uniqueVisitorsCounts[i] += currResult.UniqueVisitorsCounts[i];
						}
						else
						{
							uniqueVisitorsCounts.Add(currResult.UniqueVisitorsCounts[i]);
						}
					}
				}

				// Sums per key: a key not yet seen is added with its value, otherwise its value is
				// increased, for example Male 5 plus Male 3 gives Male 8. The five loops below
				// repeat this for the other dictionaries.
				foreach (var pair in currResult.GenderCounts)
				{
					if (genderCounts.ContainsKey(pair.Key))
					{
						genderCounts[pair.Key] += pair.Value;
					}
					else
					{
						genderCounts.Add(pair.Key, pair.Value);
					}
				}

				foreach (var pair in currResult.UniqueGenderCounts)
				{
					if (uniqueGenderCounts.ContainsKey(pair.Key))
					{
						uniqueGenderCounts[pair.Key] += pair.Value;
					}
					else
					{
						uniqueGenderCounts.Add(pair.Key, pair.Value);
					}
				}

				foreach (var pair in currResult.AgeCounts)
				{
					if (ageCounts.ContainsKey(pair.Key))
					{
						ageCounts[pair.Key] += pair.Value;
					}
					else
					{
						ageCounts.Add(pair.Key, pair.Value);
					}
				}

				foreach (var pair in currResult.UniqueAgeCounts)
				{
					if (uniqueAgeCounts.ContainsKey(pair.Key))
					{
						uniqueAgeCounts[pair.Key] += pair.Value;
					}
					else
					{
						uniqueAgeCounts.Add(pair.Key, pair.Value);
					}
				}

				foreach (var pair in currResult.EmotionCounts)
				{
					if (emotionCounts.ContainsKey(pair.Key))
					{
						emotionCounts[pair.Key] += pair.Value;
					}
					else
					{
						emotionCounts.Add(pair.Key, pair.Value);
					}
				}

				foreach (var pair in currResult.UniqueEmotionCounts)
				{
					if (uniqueEmotionCounts.ContainsKey(pair.Key))
					{
						uniqueEmotionCounts[pair.Key] += pair.Value;
					}
					else
					{
						uniqueEmotionCounts.Add(pair.Key, pair.Value);
					}
				}
				// These fields are overwritten on each pass, so the running flag, report id and
				// progress all come from the last input; they are never combined.
				isReportBuildingExecuting = currResult.IsReportBuildingExecuting;
				reporId = currResult.ReporId;
				currentProgress = currResult.CurrentProgress;
			}

			return new BuildVisitorReportCommandResult(visitorsCounts, genderCounts, ageCounts, uniqueVisitorsCounts,
				uniqueGenderCounts, uniqueAgeCounts, emotionCounts, uniqueEmotionCounts, isReportBuildingExecuting, reporId, currentProgress);
		}
	}
}
