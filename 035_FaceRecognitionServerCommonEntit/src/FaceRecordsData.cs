/*
 * Bundles groups, face records and their binary data into one object, returning each list through
 * a getter-only property.
 */
using FaceRecognition.Common;
using System.Collections.Generic;

namespace FaceRecognition.Server.Common.Entities
{
    class FaceRecordsData
    {
        private readonly List<FaceGroup> _groups;
        private readonly List<FaceRecord> _records;
        private readonly List<FaceRecordBinaryData> _binaryData;

        public List<FaceGroup> Groups { get { return _groups; } }
        public List<FaceRecord> Records { get { return _records; } }
        public List<FaceRecordBinaryData> BinaryData { get { return _binaryData; } }

        /// <summary>
        /// Stores the caller's lists as given, with no copy or null check, so later changes to them
        /// show through the properties; readonly fixes only the references.
        /// </summary>
        public FaceRecordsData(List<FaceGroup> groups, List<FaceRecord> records, List<FaceRecordBinaryData> binaryData)
        {
            _groups = groups;
            _records = records;
            _binaryData = binaryData;
        }
    }
}
