/*
 * Searches a list of records for one matching a time within a tolerance, passing the match out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace Gardalor.NewArchive
{
    internal interface IRecordSearcher
    {
        bool TryFindRecord(List<RecordItem> records, DateTime time, double tolerance, out RecordItem record);
    }
}
