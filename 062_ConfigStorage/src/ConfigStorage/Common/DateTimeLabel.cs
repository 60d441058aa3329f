/*
 * Holds one timestamp, meant to be UTC, in a read-only field; the constructor stores it unchanged,
 * without checking or converting its Kind.
 */
using System;
using Gardalor;

namespace ConfigStorage.Common
{
    /// <summary>
    /// Время актуальности
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class DateTimeLabel
    {
        public readonly System.DateTime DateTimeUtc;

        public DateTimeLabel(System.DateTime dateTimeUtc)
        {
            DateTimeUtc = dateTimeUtc;
        }
    }
}
