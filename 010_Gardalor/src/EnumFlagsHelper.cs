using System;
using System.Collections.Generic;

internal static class EnumFlagsHelper
{
    /// <summary>
    /// Получить все отмеченные флаги в битовой маске.
    /// </summary>
    /// <typeparam name="T">Тип перечисление с флагами (<see cref="FlagsAttribute"/>).</typeparam>
    /// <param name="bitMask">Битовая маска</param>
    /// <returns>Список всех установленных флагов</returns>
    public static List<T> GetFlags<T>(int bitMask)
    {
        var result = new List<T>();
        // Every enum value whose bits overlap the mask is returned, so a combined value such as
        // All also matches.
        foreach (var value in Enum.GetValues(typeof(T)))
        {
            // A zero-valued member never matches, and an empty mask returns an empty list.
            if (((int)value & bitMask) != 0)
                result.Add((T)value);
        }
        return result;
    }
}
