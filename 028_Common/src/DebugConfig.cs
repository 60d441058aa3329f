/*
 * Reads two marker files relative to the current working directory. TRDEBUG's first line names a
 * debug directory, created on demand, and the mere presence of TRSINGLEGPU enables single-GPU
 * mode.
 */
using System;
using System.IO;

public class DebugConfig
{
    private const string c_TrackerDebugFileName = "TRDEBUG";

    private const string c_TrackerSingleGpuFileName = "TRSINGLEGPU";

    public static Tuple<bool, string> TryGetDebugDirectory()
    {
        if(!File.Exists(c_TrackerDebugFileName)) return new Tuple<bool, string>(false, string.Empty);

        var lines = File.ReadAllLines(c_TrackerDebugFileName);
        // An empty TRDEBUG still reports true, but with a null directory, so callers must check
        // the string as well as the flag.
        var dir = lines.Length > 0 ? lines[0] : null;

        if(dir != null)
            Directory.CreateDirectory(dir);

        return new Tuple<bool, string>(true, dir);
    }

    public static bool IsSingleGpuEnabled() => File.Exists(c_TrackerSingleGpuFileName);
}
