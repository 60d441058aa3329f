/*
 * Describes a zone by its in and out camera id lists, an id and an optional name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FaceRecognition.Settings
{
    [Serializable]
    [GardalorSerializable]
    public class WorkTimeZone
    {
        /// <summary>
        /// Copies both sequences into new lists, so a null input throws ArgumentNullException, then
        /// assigns a fresh ZoneId; the three-argument overload runs this and then overwrites that
        /// id.
        /// </summary>
        public WorkTimeZone(IEnumerable<Guid> inCameraIds, IEnumerable<Guid> outCameraIds)
        {
            InCameraIds = inCameraIds.ToList();
            OutCameraIds = outCameraIds.ToList();
            ZoneId = Guid.NewGuid();
        }

        public WorkTimeZone(IEnumerable<Guid> inCameraIds, IEnumerable<Guid> outCameraIds, Guid zoneId) : this(inCameraIds, outCameraIds)
        {
            ZoneId = zoneId;
        }

        public List<Guid> InCameraIds { get; set; }
        public List<Guid> OutCameraIds { get; set; }
        public String Name { get; set; }

        public Guid ZoneId { get; }

        /// <summary>
        /// Returns a new list of in cameras followed by out cameras and keeps duplicates, so in [A,
        /// B] and out [B] give [A, B, B].
        /// </summary>
        public List<Guid> GetCameras()
        {
            var realCameras = InCameraIds.ToList();
            realCameras.AddRange(OutCameraIds);
            return realCameras;
        }

    }
}
