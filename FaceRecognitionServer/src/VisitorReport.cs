using System;
using System.Collections.Generic;
using System.Linq;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using FaceRecognition.Events;
using Gardalor.RealTimeFrameProviding;

namespace FaceRecognition.Server
{
    /// <summary>
    /// The visitors report of face events: each event that passes the asked gender, age ranges, emotions
    /// and groups (with groups asked, only persons of the face database in one of them) is a visit, counted
    /// in its time step from the report's start (a calendar month of local time for a monthly step, the report starting at a month's start) and by
    /// its gender, age range and emotion; the first visit of each face in the interval (every visit of a face
    /// without id) also counts as a unique visitor. It is built at once: the result is final.
    /// </summary>
    internal static class VisitorReport
    {
        public static BuildVisitorReportCommandResult Build(BuildVisitorReportCommand command, IEnumerable<IArchiveEvent> oldestFirst,
            Dictionary<Guid, List<Guid>> personGroups)
        {
            int steps = StepOf(command, command.EndTimeUtc);
            var visitors = new List<int>(new int[Math.Max(0, steps)]);
            var uniqueVisitors = new List<int>(new int[Math.Max(0, steps)]);
            var genders = new Dictionary<FaceGender, int>();
            var uniqueGenders = new Dictionary<FaceGender, int>();
            var ages = new Dictionary<SelectedAgeRangeUpperValue, int>();
            var uniqueAges = new Dictionary<SelectedAgeRangeUpperValue, int>();
            var emotions = new Dictionary<SelectedEmotion, int>();
            var uniqueEmotions = new Dictionary<SelectedEmotion, int>();
            var groupIds = new HashSet<Guid>((command.Groups ?? new List<FaceGroup>()).Select(group => group.Id));
            var seen = new HashSet<Guid>();

            foreach (FaceDetectedNotifyEvent face in oldestFirst.Select(archiveEvent => archiveEvent.RawEvent).OfType<FaceDetectedNotifyEvent>())
            {
                var gender = (FaceGender)face.Gender;
                SelectedAgeRangeUpperValue age = AgeRange(face.Age);
                SelectedEmotion? emotion = Emotion((FaceEmotion)face.Emotion);
                int step = StepOf(command, face.EventTime.ToUniversalTime());
                if ((command.Gender == SelectedGender.Female && gender != FaceGender.Female) || (command.Gender == SelectedGender.Male && gender != FaceGender.Male)
                    || (command.AgeRanges != null && !(command.AgeRanges.TryGetValue(age, out bool ageSelected) && ageSelected))
                    || (emotion != null && !command.Emotions.HasFlag(emotion.Value))
                    || (groupIds.Count > 0 && !(personGroups.TryGetValue(face.FaceId, out List<Guid> groups) && groups.Any(groupIds.Contains)))
                    || step < 0 || step >= visitors.Count)
                {
                    continue;
                }

                visitors[step]++;
                Count(genders, gender);
                Count(ages, age);
                if (emotion != null)
                {
                    Count(emotions, emotion.Value);
                }
                if (face.FaceId == Guid.Empty || seen.Add(face.FaceId))
                {
                    uniqueVisitors[step]++;
                    Count(uniqueGenders, gender);
                    Count(uniqueAges, age);
                    if (emotion != null)
                    {
                        Count(uniqueEmotions, emotion.Value);
                    }
                }
            }

            return new BuildVisitorReportCommandResult(visitors, genders, ages, uniqueVisitors, uniqueGenders, uniqueAges, emotions, uniqueEmotions,
                false, command.ReportId, 1);
        }

        /// <summary>The time step the time falls in, from 0 at the report's start.</summary>
        private static int StepOf(BuildVisitorReportCommand command, DateTime timeUtc)
        {
            if (command.TimeStep == SelectedTimeStep.Month)
            {
                DateTime start = command.StartTimeUtc.ToLocalTime(), time = timeUtc.ToLocalTime();
                return (time.Year - start.Year) * 12 + time.Month - start.Month;
            }
            TimeSpan step = command.TimeStep == SelectedTimeStep.Hours ? TimeSpan.FromHours(1) : TimeSpan.FromDays(command.TimeStep == SelectedTimeStep.Week ? 7 : 1);
            return (int)Math.Floor((double)(timeUtc - command.StartTimeUtc.ToUniversalTime()).Ticks / step.Ticks);
        }

        /// <summary>The narrowest age range the age is in.</summary>
        private static SelectedAgeRangeUpperValue AgeRange(int age)
        {
            return Enum.GetValues(typeof(SelectedAgeRangeUpperValue)).Cast<SelectedAgeRangeUpperValue>()
                .Where(range => range != SelectedAgeRangeUpperValue.None && age <= (int)range).OrderBy(range => (int)range)
                .DefaultIfEmpty(SelectedAgeRangeUpperValue.Senior).First();
        }

        /// <summary>The report's emotion of the face's; null for an unknown one (it passes any emotion filter).</summary>
        private static SelectedEmotion? Emotion(FaceEmotion emotion)
        {
            switch (emotion)
            {
                case FaceEmotion.Happiness:
                    return SelectedEmotion.Positive;
                case FaceEmotion.Neutral:
                    return SelectedEmotion.Neutral;
                case FaceEmotion.Sadness:
                    return SelectedEmotion.Negative;
                default:
                    return null;
            }
        }

        private static void Count<TKey>(Dictionary<TKey, int> counts, TKey key)
        {
            counts.TryGetValue(key, out int count);
            counts[key] = count + 1;
        }
    }
}
