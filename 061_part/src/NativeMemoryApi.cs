using System.Runtime.InteropServices;

/// <summary>The memory calls of kernel32 (Windows only).</summary>
internal static class NativeMemoryApi
{
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX buffer);
}
