/*
 * Pairs a list of car groups with a list of car records, fixed at construction and returned
 * through getter-only properties.
 */
using PlateRecognition.Common;
using System.Collections.Generic;

class RecognitionResults
{
    readonly List<CarGroup> _groups;
    readonly List<CarRecord> _records;

    public List<CarGroup> Groups
    {
        get
        {
            return _groups;
        }
    }

    public List<CarRecord> Records
    {
        get
        {
            return _records;
        }
    }

    public RecognitionResults(List<CarGroup> groups, List<CarRecord> records)
    {
        // Both lists are kept by reference, not copied, so changes made through the caller or the
        // properties show in both places.
        _groups = groups;
        _records = records;
    }
}
