using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using FaceRecognition.Events;
using FaceRecognition.Server.Engine;
using FaceRecognition.Settings;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace FaceRecognition.Server
{
    /// <summary>
    /// A face module's analyst on one channel. It answers the face client's commands on the module's face
    /// database (groups; persons with their patterns, portraits and whether their photos are recognizable;
    /// the face the engine finds on a photo; the persons whose indices are like the ones asked) and on the
    /// face events of the server's event archive (a face's events on its channel, the visitors report of the
    /// asked channels), each with its command's result, which tells a failure (IsCommandFail, the message).
    /// It also checks that a dedicated database server answers (CheckRemoteDbConnCommand), and raises a face
    /// event for each face the engine finds on the channel's frames.
    /// </summary>
    public abstract class FaceAnalyst : VideoAnalyst
    {
        private static readonly Guid FaceEventId = typeof(FaceDetectedNotifyEvent).GUID;

        private Guid _channelId;
        private IPluginAnalystToolSet _toolSet;
        private IFaceRecognitionChannelSettings _settings;
        private TimeSpan _timeBetweenDetections;
        private FaceData _lastFace;
        private DateTime _lastFaceTime;

        public override void Initialize(Guid channelId, IPluginAnalystToolSet analystToolSet, PluginEnvironment pluginEnv)
        {
            _channelId = channelId;
            _toolSet = analystToolSet;
            _settings = pluginEnv.pluginSettings.channelSpecificSettings as IFaceRecognitionChannelSettings ?? CompleteFaceChannelSettings.GetDefaultSettings();
            _timeBetweenDetections = LightFaceChannelSettings.TimeBetweenDetectionsValue((_settings as LightFaceChannelSettings)?.TimeBetweenDetections
                                                                                         ?? (_settings as CompleteFaceChannelSettings)?.TimeBetweenDetections ?? FaceTimePreset.FiveSeconds);
        }

        /// <summary>
        /// The face the engine finds on the frame, matched against the module's database, is raised as a face
        /// event (saved) with its box and index: the person with the pattern most like it, when that is at least
        /// the channel's UnknownFaceThreshold percent alike, with their groups; else an unidentified face. A face
        /// like the last one raised, within the channel's time between detections, is not raised again.
        /// </summary>
        public override void ProcessFrame(ImageData image, MotionMap motionMap, BackgroundImage background)
        {
            FaceData face = FaceEngine.FindFace(image.Data, image.Width, image.Height, image.Stride);
            if (face == null || (_lastFace != null && image.Timestamp - _lastFaceTime < _timeBetweenDetections
                                 && Similarity(face.Index, _lastFace.Index) >= _settings.UnknownFaceThreshold))
            {
                return;
            }
            _lastFace = face;
            _lastFaceTime = image.Timestamp;

            FaceDatabase database = FaceModules.OpenDatabase(_toolSet.ConfigReader, GetType().GUID);
            var best = database.GetIndices().SelectMany(pair => pair.Value.Where(index => index != null)
                    .Select(index => new { PersonId = pair.Key, Similarity = Similarity(face.Index, index.Bytes) }))
                .OrderByDescending(match => match.Similarity).FirstOrDefault();
            FaceDatabasePerson person = best != null && best.Similarity >= _settings.UnknownFaceThreshold ? database.FindPerson(best.PersonId) : null;
            string groups = person == null ? null : string.Join(", ", database.GetGroups().Where(group => person.GroupIds.Contains(group.Id)).Select(group => group.Name));
            GenerateEvent(new FaceDetectedNotifyEvent(image.Timestamp, person?.Id ?? Guid.Empty, person?.ExternalId, person != null, person?.LastName, person?.FirstName,
                person?.Patronymic, groups, person?.AdditionalInfo, new Rect(face.FaceLeft, face.FaceTop, face.FaceWidth, face.FaceHeight), face.Index,
                person == null ? 0 : best.Similarity / 100, 0, FaceGender.Unknown, null, FaceEmotion.Unknown, 0, Guid.Empty, false, false), true);
        }

        public override object ProcessCommand(object command)
        {
            try
            {
                return Answer(command);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex, GetType().Name + " failed to answer " + command?.GetType().Name + " on channel " + _channelId);
                return Failure(command, ex.Message);
            }
        }

        /// <summary>Whether the dedicated database server of the settings answers (true or false); null for any other question.</summary>
        public override object GetAdditionalInfo(object[] args)
        {
            var check = args?.FirstOrDefault() as CheckRemoteDbConnCommand;
            return check == null ? null : (object)check.GeneralSettings.CheckFirebirdConnection().Result;
        }

        private object Answer(object command)
        {
            FaceDatabase database = FaceModules.OpenDatabase(_toolSet.ConfigReader, GetType().GUID);
            switch (command)
            {
                case GetGroupsCommand _:
                    return new GetGroupsCommandResult(database.GetGroups().Select(ToFaceGroup).ToArray());
                case AddGroupsCommand add:
                    foreach (FaceGroup group in add.Groups)
                    {
                        Require(database.AddGroup(ToDatabaseGroup(group, DateTime.UtcNow)), "The group " + group.Id + " is there already");
                    }
                    return new FaceCommandResult();
                case UpdateGroupsCommand update:
                    foreach (FaceGroup group in update.Groups)
                    {
                        FaceDatabaseGroup stored = database.FindGroup(group.Id);
                        Require(stored != null && database.UpdateGroup(ToDatabaseGroup(group, stored.LastSyncTimeUtc)), "There is no group " + group.Id);
                    }
                    return new FaceCommandResult();
                case RemoveGroupsCommand remove:
                    remove.Groups.ForEach(id => database.RemoveGroup(id));
                    return new FaceCommandResult();
                case GetPersonsCommand _:
                    Dictionary<Guid, FaceGroup> groups = database.GetGroups().ToDictionary(group => group.Id, ToFaceGroup);
                    return new GetPersonsCommandResult(database.GetPersons().ToDictionary(person => person.Id, person => ToFaceRecord(person, groups)));
                case AddPersonCommand add:
                    Require(database.AddPerson(ToDatabasePerson(add.Person, null), WithIndices(add.FacePatterns, add.Indices)),
                        "The person " + add.Person.Id + " is there already");
                    return new PersonsCommandResult();
                case UpdatePersonCommand update:
                    FaceDatabasePerson person = database.FindPerson(update.Person.Id);
                    Require(person != null && database.UpdatePerson(ToDatabasePerson(update.Person, person), WithIndices(update.FacePatterns, update.Indices)),
                        "There is no person " + update.Person.Id);
                    return new PersonsCommandResult();
                case RemovePersonsCommand remove:
                    remove.PersonIds.ForEach(id => database.RemovePerson(id));
                    return new FaceCommandResult();
                case GetFacePatternsCommand get:
                    return new GetFacePatternsCommandResult(get.PersonPersonIds.Distinct().ToDictionary(id => id, database.GetPatterns));
                case GetPortraitsCommand get:
                    return new GetPortraitsCommandResult(get.PersonIds.Distinct().Select(id => new { id, database.GetPatterns(id).Array.FirstOrDefault()?.Photo })
                        .Where(portrait => portrait.Photo != null).ToDictionary(portrait => portrait.id, portrait => portrait.Photo));
                case GetFaceStatusCommand _:
                    return new GetFaceStatusCommandResult(database.GetIndices().ToDictionary(pair => pair.Key, pair => pair.Value.Select(index => index != null).ToList()));
                case NeedUpdateIndicesCommand _:
                    List<FaceCompressedIndex> indices = database.GetIndices().Values.SelectMany(list => list).Where(index => index != null).ToList();
                    int valid = indices.Count(index => index.Version == FaceEngine.IndexVersion);
                    return new NeedUpdateIndicesCommandResult(valid < indices.Count, valid, indices.Count - valid);
                case FindFaceDataCommand find:
                    return new FindFaceDataCommandResult(FaceEngine.FindFace(find.FacePattern?.Photo?.Data ?? new byte[0]));
                case FindSimilarRecordsCommand find:
                    return new FindSimilarRecordsCommandResult(new HashSet<Guid>(database.GetIndices()
                        .Where(pair => pair.Value.Any(stored => stored != null && find.Indexes.Any(asked => Similarity(asked.Bytes, stored.Bytes) >= find.MinSimilarityPercent)))
                        .Select(pair => pair.Key)));
                case FindFaceCommand find:
                    return FindFace(find);
                case BuildVisitorReportCommand build:
                    if (build.IsCanceled)
                    {
                        return new BuildVisitorReportCommandResult();
                    }
                    Dictionary<Guid, List<Guid>> personGroups = build.Groups == null || build.Groups.Count == 0
                        ? new Dictionary<Guid, List<Guid>>()
                        : database.GetPersons().ToDictionary(member => member.Id, member => member.GroupIds);
                    return VisitorReport.Build(build, ReadFaceEvents(build.ChannelIds, build.StartTimeUtc, build.EndTimeUtc, false), personGroups);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The channel's face events over the interval whose faces are at least Threshold percent like the
        /// asked one, in the asked order, at most EventCount of them; when more are left, the interval left
        /// to search starts (or, newest first, ends) at the first event not given.
        /// </summary>
        private FindFaceCommandResult FindFace(FindFaceCommand find)
        {
            var found = new List<IArchiveEvent>();
            foreach (IArchiveEvent archiveEvent in ReadFaceEvents(new List<Guid> { _channelId }, find.FromTimeUtc, find.ToTimeUtc, find.SortByDesc))
            {
                var face = (FaceDetectedNotifyEvent)archiveEvent.RawEvent;
                if (Similarity(find.Index, face.BinaryIndex) < find.Threshold)
                {
                    continue;
                }
                if (find.EventCount > 0 && found.Count == find.EventCount)
                {
                    DateTime next = face.EventTime.ToUniversalTime();
                    return find.SortByDesc
                        ? new FindFaceCommandResult(found, true, find.FromTimeUtc, next)
                        : new FindFaceCommandResult(found, true, next, find.ToTimeUtc);
                }
                found.Add(archiveEvent);
            }
            DateTime end = find.SortByDesc ? find.FromTimeUtc : find.ToTimeUtc;
            return new FindFaceCommandResult(found, false, end, end);
        }

        private IArchiveEvent[] ReadFaceEvents(List<Guid> channelIds, DateTime fromTimeUtc, DateTime toTimeUtc, bool newestFirst)
        {
            return _toolSet.ArchiveEventsReader.FindSpecialEvents(new SpecialEventsSearchParams(SelectedItemsStrict<Guid>.CreateStrictSelective(channelIds), FaceEventId,
                SelectedItems<EventCategories>.CreateAll(), fromTimeUtc, toTimeUtc, newestFirst, 0, 0)).Events;
        }

        /// <summary>How alike two faces are, in percent.</summary>
        private static double Similarity(byte[] first, byte[] second)
        {
            return FaceEngine.GetSimilarity(first, second) * 100;
        }

        private static void Require(bool condition, string failure)
        {
            if (!condition)
            {
                throw new InvalidOperationException(failure);
            }
        }

        /// <summary>The patterns as the client sends them: a pattern's index is its own, else the index sent beside it.</summary>
        private static FacePatterns WithIndices(FacePatterns patterns, List<byte[]> indices)
        {
            patterns = patterns ?? new FacePatterns();
            for (int i = 0; i < patterns.Array.Count; i++)
            {
                if (patterns.Array[i].BinaryIndex == null && indices != null && i < indices.Count && indices[i] != null)
                {
                    patterns.Array[i].BinaryIndex = new FaceCompressedIndex(indices[i], FaceEngine.IndexVersion);
                }
            }
            return patterns;
        }

        private static FaceGroup ToFaceGroup(FaceDatabaseGroup group)
        {
            return new FaceGroup(group.Id, group.ExternalId ?? string.Empty, group.Name, group.Color, group.IsAlarm, group.ExternalSystemId ?? string.Empty);
        }

        private static FaceDatabaseGroup ToDatabaseGroup(FaceGroup group, DateTime lastSyncTimeUtc)
        {
            return new FaceDatabaseGroup
            {
                Id = group.Id,
                Name = group.Name,
                ExternalId = string.IsNullOrEmpty(group.ExternalId) ? null : group.ExternalId,
                ExternalSystemId = string.IsNullOrEmpty(group.ExternalSysId) ? null : group.ExternalSysId,
                Color = group.Color,
                IsAlarm = group.IsAlarm,
                LastSyncTimeUtc = lastSyncTimeUtc
            };
        }

        private static FaceRecord ToFaceRecord(FaceDatabasePerson person, Dictionary<Guid, FaceGroup> groups)
        {
            return new FaceRecord
            {
                Id = person.Id,
                LastName = person.LastName ?? string.Empty,
                FirstName = person.FirstName ?? string.Empty,
                Patronymic = person.Patronymic ?? string.Empty,
                AdditionalInfo = person.AdditionalInfo ?? string.Empty,
                CreationTimeUtc = person.CreationTimeUtc,
                Groups = person.GroupIds.Where(groups.ContainsKey).Select(id => groups[id]).ToList()
            };
        }

        /// <summary>The record as the database keeps it; a stored person keeps its outside system's ids and its creation and synchronization times.</summary>
        private static FaceDatabasePerson ToDatabasePerson(FaceRecord record, FaceDatabasePerson stored)
        {
            return new FaceDatabasePerson
            {
                Id = record.Id,
                FirstName = record.FirstName,
                LastName = record.LastName,
                Patronymic = record.Patronymic,
                AdditionalInfo = record.AdditionalInfo,
                ExternalId = stored?.ExternalId,
                ExternalSystemId = stored?.ExternalSystemId,
                CreationTimeUtc = stored?.CreationTimeUtc ?? record.CreationTimeUtc,
                LastSyncTimeUtc = stored?.LastSyncTimeUtc ?? DateTime.UtcNow,
                GroupIds = record.Groups.Select(group => group.Id).ToList()
            };
        }

        /// <summary>The command's result telling the failure; null for a result that can't tell one (the client reports a connection error).</summary>
        private static object Failure(object command, string message)
        {
            switch (command)
            {
                case GetGroupsCommand _:
                    return new GetGroupsCommandResult(null, true, false, message);
                case GetPersonsCommand _:
                    return new GetPersonsCommandResult(null, true, false, message);
                case AddPersonCommand _:
                case UpdatePersonCommand _:
                    return new PersonsCommandResult(true, false, message);
                case GetFacePatternsCommand _:
                    return new GetFacePatternsCommandResult(null, true, false, message);
                case GetPortraitsCommand _:
                    return new GetPortraitsCommandResult(null, true, false, message);
                case GetFaceStatusCommand _:
                    return null;
                case NeedUpdateIndicesCommand _:
                    return new NeedUpdateIndicesCommandResult(false, 0, 0, true, false, message);
                case FindFaceDataCommand _:
                    return new FindFaceDataCommandResult(null, true, false, message);
                case FindSimilarRecordsCommand _:
                    return new FindSimilarRecordsCommandResult(null, true, false, message);
                case FindFaceCommand _:
                    return new FindFaceCommandResult(true, false, message);
                default:
                    return new FaceCommandResult(true, false, message);
            }
        }
    }
}
