/// <summary>Byte array searches.</summary>
internal static class BinaryHelper
{
    /// <summary>The index of the first occurrence of pattern in data that starts at start and ends before start + length; -1 when there is none.</summary>
    public static int FindArray(byte[] data, byte[] pattern, int start, int length)
    {
        int end = System.Math.Min(data.Length, start + length) - pattern.Length;
        for (int i = start; i <= end; i++)
        {
            int j = 0;
            while (j < pattern.Length && data[i + j] == pattern[j])
            {
                j++;
            }
            if (j == pattern.Length)
            {
                return i;
            }
        }
        return -1;
    }
}
