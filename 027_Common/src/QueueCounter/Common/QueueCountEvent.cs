/*
 * Carries per-zone queue counts packed into the event's Comment string as number:count pairs
 * separated by semicolons. ZoneDatas decodes that string on every read, so each access builds a
 * new list of QueueZone values instead of returning stored data.
 */
using Gardalor;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using System;
using System.Runtime.InteropServices;

namespace QueueCounter.Common
{
    [Serializable]
    [GardalorSerializable]
    [Guid("9F5D8D14-E55D-4585-BB7F-C8C4BCA1EEFF")]
    [EventLocalizedName("Plugins.QueueCounter.QueueCountEventName")]
    [EventSource("35FC4843-AE5F-4954-8C38-B899224ED576")]
    [EventSaveable(EventSaveMode.EventAndFrames, "Queue", EventGenerationFrequency.Momental)]
    [DistributeEventOnArchiveServer]
    [EventIsUsedInHttpApi]
    [EventNotUseInScenarios]
    public class QueueCountEvent : RawEvent
    {
        [EventPropertyIsUsedInHttpApi]
        public System.Collections.Generic.List<QueueZone> ZoneDatas => ConvertCommentToZoneDatas(Comment);

        public QueueCountEvent(string comment)
        {
            Comment = comment;
        }

        private static System.Collections.Generic.List<QueueZone> ConvertCommentToZoneDatas(string comment)
        {
            System.Collections.Generic.List<QueueZone> zoneDatas = new System.Collections.Generic.List<QueueZone>();

            // Example: "1:5;2:3;" yields zones (1,5) and (2,3), and the empty piece after the last
            // semicolon is skipped. A pair whose number or count fails int parsing, such as "x:4",
            // is dropped without error.
            string[] splitted = comment.Split(';');
            foreach (string field in splitted)
            {
                if (string.IsNullOrEmpty(field))
                    continue;

                string[] splittedField = field.Split(':');

                if (!int.TryParse(splittedField[0], out int zoneNumber))
                    continue;

                if (!int.TryParse(splittedField[1], out int count))
                    continue;

                QueueZone zdata = new QueueZone
                {
                    ZoneNumber = zoneNumber,
                    Count = count,
                };
                zoneDatas.Add(zdata);
            }
            return zoneDatas;
        }
    }
}
