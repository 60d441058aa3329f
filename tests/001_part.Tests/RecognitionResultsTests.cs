using System;
using System.Collections.Generic;
using PlateRecognition.Common;
using Xunit;

public class RecognitionResultsTests
{
    [Fact]
    public void BothResultsHandOnTheCallersGroupsAndRecordsLive()
    {
        var groups = new List<CarGroup> { new CarGroup(Guid.NewGuid(), "Staff", 0xFF0000) };
        var records = new List<CarRecord> { new CarRecord { LicensePlateNumber = "A 123 BC" } };

        var scan = new PlateScanResult(groups, records);
        var recognition = new RecognitionResults(groups, records);
        records.Add(new CarRecord { LicensePlateNumber = "X 1" });

        Assert.Same(groups, scan.Groups);
        Assert.Same(records, recognition.Records);
        Assert.Equal(2, scan.Records.Count);
        Assert.True(recognition.Records[0].Like("a123bc"));
    }
}
