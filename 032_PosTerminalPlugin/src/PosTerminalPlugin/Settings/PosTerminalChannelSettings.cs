/*
 * Holds the connection and receipt-detection settings of one POS terminal channel and is marked
 * for serialization, so its private fields are what gets stored. The constructor fills in
 * defaults, GetCopy produces a second settings object, and the OnDeserialized hook fills in the
 * amount list when stored data lacks it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace PosTerminalPlugin.Settings
{
    [GardalorSerializable]
    [Serializable]
    class PosTerminalChannelSettings
    {
        string _address;
        int _port;
        int _codePage;

        List<string> _receiptStartingSubstrings;
        /// <summary>
        /// Marked optional so data stored without this field still deserializes; the field is then
        /// null until OnDeserialized runs.
        /// </summary>
        [OptionalField]
        List<string> _receiptAmountSubstrings;
        List<string> _receiptEndingSubstrings;
        int _receiptEndingTimeoutSeconds;

        /// <summary>
        /// All three lists start empty rather than null, so readers can enumerate them without null
        /// checks.
        /// </summary>
        public PosTerminalChannelSettings()
        {
            _address = "127.0.0.1";
            _port = 1001;
            // Defaults to the UTF-8 code page.
            _codePage = Encoding.UTF8.CodePage;
            _receiptStartingSubstrings = new List<string>();
            _receiptEndingSubstrings = new List<string>();
            _receiptAmountSubstrings = new List<string>();
            _receiptEndingTimeoutSeconds = 120;
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public int CodePage
        {
            get { return _codePage; }
            set { _codePage = value; }
        }

        public List<string> ReceiptStartingSubstrings
        {
            get { return _receiptStartingSubstrings; }
            set { _receiptStartingSubstrings = value; }
        }

        public List<string> ReceiptAmountSubstrings
        {
            get { return _receiptAmountSubstrings; }
            set { _receiptAmountSubstrings = value; }
        }

        public List<string> ReceiptEndingSubstrings
        {
            get { return _receiptEndingSubstrings; }
            set { _receiptEndingSubstrings = value; }
        }

        public int ReceiptEndingTimeoutSeconds
        {
            get { return _receiptEndingTimeoutSeconds; }
            set { _receiptEndingTimeoutSeconds = value; }
        }

        /// <summary>
        /// The scalar values are copied, but the three lists are assigned by reference. The copy
        /// and the original therefore share the same list instances, and an edit to one of these
        /// lists shows through both objects.
        /// </summary>
        public PosTerminalChannelSettings GetCopy()
        {
            var copy = new PosTerminalChannelSettings
            {
                Address = Address,
                Port = Port,
                CodePage = CodePage,
                ReceiptStartingSubstrings = ReceiptStartingSubstrings,
                ReceiptEndingSubstrings = ReceiptEndingSubstrings,
                ReceiptAmountSubstrings = ReceiptAmountSubstrings,
                ReceiptEndingTimeoutSeconds = ReceiptEndingTimeoutSeconds
            };

            return copy;
        }

        public override string ToString()
        {
            return string.Format("POS terminal address: {0}:{1}, CodePage = {2}", _address, _port, _codePage);
        }

        /// <summary>
        /// Runs after deserialization and replaces a missing amount list with an empty one, so
        /// consumers see the same non-null state as on a freshly constructed object.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            if (_receiptAmountSubstrings == null)
            {
                _receiptAmountSubstrings = new List<string>();
            }
        }
    }
}
