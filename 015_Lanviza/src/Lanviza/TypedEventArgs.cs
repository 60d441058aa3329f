using System;
using System.Linq;

static class FileNameDateParser
{
    public static System.DateTime ParseFileDate(string i)
    {
        string j = System.IO.Path.GetFileNameWithoutExtension(i);
        // Everything from the first dot on is dropped, so a name with extra dotted parts still
        // yields the timestamp part.
        j = System.Linq.Enumerable.First(j.Split('.'));
        // With a name no longer than the timestamp, k is -1 and the whole name is treated as the timestamp.
        int k = System.Math.Max(j.Length - "yyyy-MM-dd_HH_mm_ss_fff".Length - 1, -1);
        string l = j.Substring(k + 1, j.Length - (k + 1));
        const System.Globalization.DateTimeStyles DStyle = System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal;
        System.Globalization.CultureInfo Culture = System.Globalization.CultureInfo.InvariantCulture;
        // The name must end in a timestamp like 2023-03-01_00_13_20_123, read
        // as UTC; a name without one throws FormatException.
        System.DateTime m = System.DateTime.ParseExact(l, "yyyy-MM-dd_HH_mm_ss_fff", Culture, DStyle);
        return m;
    }
}

namespace Lanviza
{
public enum LanvizaRawEventType : int
    {
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.EventTypes.DeviceMessage")]
        DeviceMessage = 1,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.EventTypes.OperatorCommand")]
        OperatorCommand = 2,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.EventTypes.AlarmMessage")]
        AlarmMessage = 4,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.EventTypes.ErrorMessage")]
        ErrorMessage = 8,
    }
}
