using System;

/// <summary>Random numbers shared by the integration's reconnect delays.</summary>
internal static class RandomHelper
{
    private static readonly Random Random = new Random();

    /// <summary>A number from min up to (not including) max.</summary>
    public static int GetRandomNumber(int min, int max)
    {
        lock (Random)
        {
            return Random.Next(min, max);
        }
    }
}
