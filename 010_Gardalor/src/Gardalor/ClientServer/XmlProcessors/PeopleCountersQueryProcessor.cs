/*
 * Returns the people-counter in and out totals for one channel at a given moment, for
 * authenticated callers. It parses channel_id as a Guid and search_time as local time, then
 * converts that time to UTC. Both go, with the injected archive reader, to
 * RequestHelper.GetPeopleCounters. A parse failure or a null counter result becomes a
 * GardalorException, and success adds "in" and "out" fields.
 */
using System;
using Gardalor.Archiving;

namespace Gardalor.ClientServer.XmlProcessors
{
    [Serializable, GardalorSerializable()]
    class PeopleCountersQueryProcessor : XmlQueryProcessor
    {
        private readonly IArchiveEventsReader _archiveEventsReader;

        public override bool NeedAuth { get { return true; } }
        public PeopleCountersQueryProcessor(IArchiveEventsReader archiveEventsReader, string queryName)
            : base(queryName)
        {
            _archiveEventsReader = archiveEventsReader;
        }

        public override XmlQueryResult ProcessXmlQuery(dynamic queryParams)
        {
            string channel_id = queryParams.channel_id;
            // Only null and empty are rejected here, so a whitespace value reaches Guid.Parse and
            // fails there.
            if (channel_id == null || channel_id == "")
                throw new GardalorException("Not a job Channel_id field");

            Guid   userGuid = Guid.Empty;
            try
            {
                // Any parse exception is replaced by a GardalorException, and the original error
                // is dropped.
                userGuid = Guid.Parse(channel_id);
            }
            catch (Exception)
            {
                throw new GardalorException("Channel_ID is incorrect.");
            }

            string searchTime = queryParams.search_time;
            if (searchTime == null || searchTime == "")
                throw new GardalorException("Not a Search_time field");

            // The DateTime.Now value is always either overwritten or abandoned by the throw below.
            DateTime searchTimeUTC = DateTime.Now;
            try
            {
                // The text must match the format exactly and is treated as server-local time; for
                // example, 14:30:00 on a UTC+3 server becomes 11:30:00 UTC.
                searchTimeUTC = DateTime.ParseExact(searchTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal);
                searchTimeUTC = searchTimeUTC.ToUniversalTime();
            } catch (Exception)
            {
                throw new GardalorException("Incorrectly specified search_time.");
            }


            XmlQueryResult xmlResult = new XmlQueryResult(this.queryName, true, "", null);
            long InCount = 0;
            long OutCount = 0;

            var pc = Analysis.TrackerNS.RequestHelper.GetPeopleCounters(_archiveEventsReader, userGuid, searchTimeUTC);
            // Missing counter data is reported as an error rather than as zero counts.
            if (pc == null)
                throw new GardalorException("No meter data.");


            InCount = pc.InCount;
            OutCount = pc.OutCount;

            xmlResult.AddField(@"in", InCount.ToString());
            xmlResult.AddField(@"out", OutCount.ToString());

            return xmlResult;
        }
    }
}
