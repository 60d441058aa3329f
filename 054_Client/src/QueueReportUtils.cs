using System.Collections.Generic;
using System;
using System.Linq;


/// <summary>
/// Превращает необработанные данные в их отображение
/// </summary>

static class QueueReportUtils
{
    /// <summary>
    /// Получает из комментария события данные о количества людей в очередях
    /// </summary>
    /// <param name="comment">Комментарий события</param>
    /// <param name="source">Список каналов</param>
    /// <returns>Количество людей по индексу канала</returns>
    public static Dictionary<int, int>ParseEventComments(string comment, List<ChannelDescription> source)
    {
        Dictionary<int, int> data = new Dictionary<int, int>();
        // The comment is expected as entries like "index:count/rest" separated by ';'; entries
        // without exactly one ':' are skipped.
        string[] strings = comment.Split(';');
        foreach (var str in strings)
        {
            string[] splitStr = str.Split(':');
            if (splitStr.Length != 2)
                continue;
            // A non-numeric part throws, is logged, and skips only that entry, so one bad entry
            // does not stop the rest.
            try
            {
                int index = Convert.ToInt32(splitStr[0]);
                int count = 0;

                // Only indexes that match a known channel are kept; the rest are dropped silently.
                if (source.Any(x => x.ChannelIndex == index))
                {
                    string[] dateAndValue = splitStr[1].Split('/');
                    // A negative count drops the entry, so for example "2:-1" adds nothing for
                    // index 2.
                    if (Convert.ToInt32(dateAndValue[0]) < 0)
                        continue;
                    if (dateAndValue.Length > 0)
                        count = Convert.ToInt32(dateAndValue[0]);
                    // When an index repeats, the first count wins, e.g. "1:4;1:9" yields {1:4}.
                    if (!data.ContainsKey(index))
                    {
                        data.Add(index, count);
                    }
                }
            }
            catch (Exception e)
            {
                PluginServices.GetHost().LogException(e, "QueueCounterReport:ParseEvComment");
            }
        }
        return data;
    }

    /// <summary>
    /// Вычисляет и добавляет время и значение в список с соответйствующим id камеры и индексом зоны
    /// </summary>
    public static void AppendCount(Guid id, int index, DateTime time, int value, List<ChannelDescription> source, Dictionary<int, QueueCountHistory> storageToAdd)
    {
        // The zone index is compared with the position in source, not with ChannelIndex, so the
        // order of source matters.
        for (int i = 0; i < source.Count; i++)
        {
            ChannelDescription portInfo = source[i];
            if (id == portInfo.Id && index == i)
            {
                KeyValuePair<DateTime, int> p = new KeyValuePair<DateTime, int>(time, value);

                // storageToAdd must already hold a key for each matching position, otherwise this
                // throws KeyNotFoundException.
                storageToAdd[i].Events.Add(p);

                return;
            }
        }
    }
}
