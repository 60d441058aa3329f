using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Helpers that merge per-detector zone counts into one value per zone.
/// </summary>
static class FrameStatistics
{
    /// <summary>
    /// На вход лист из int масивов одинаковой длинны. 
    /// Для каждой позиции i значения из всех массивов усредняются с отбросом выбросов.
    /// </summary>
    /// <param name="originalData">Исходные данные</param>
    /// <param name="columnsCount">Число столбцов</param>
    /// <returns>Массив усреднённых значений</returns>
    public static int[] ComputeFilteredCounts(List<int[]> originalData, int columnsCount)
    {
        int rowCount = originalData.Count;
        int[] rowData = new int[rowCount];

        var mergedData = new int[columnsCount];
        for (var i = 0; i < columnsCount; ++i)
        {
            for (var j = 0; j < rowCount; ++j)
                rowData[j] = originalData[j][i];

            var sum = FilteredAverage(rowData);
            mergedData[i] = sum;
        }

        return mergedData;
    }

    /// <summary>
    /// Усредняем значения parallelInts с отбросом выбросов 
    /// </summary>
    /// <param name="parallelInts">Коллекция целых чисел</param>
    /// <returns>Среднее значение без выбросов</returns>
    private static int FilteredAverage(IReadOnlyCollection<int> parallelInts)
    {
        var tmpInts = new List<int>(parallelInts);
        var lastData = new List<int>(parallelInts.Count);

        // Removal repeats until no value is dropped or only two remain; with two or fewer values
        // all are kept.
        while (tmpInts.Count > 2 && tmpInts.Count != lastData.Count)
        {
            var s = 0;
            var q = 0;
            foreach (var d in tmpInts)
            {
                s += d;
                q += d * d;
            }

            lastData = new List<int>(tmpInts);
            tmpInts.Clear();
            foreach (var lda in lastData)
            {
                // For each value, mean and variance are computed from the others only
                // (leave-one-out). Example: for 2, 2, 2, 10, leaving out 10 gives mean 2 and
                // variance 0, so 10 is dropped.
                var m = (lastData.Count - 1) * 1.0D;
                var up = s - lda;
                var up2 = up / m;

                var down = q - lda * lda * 1.0D;
                var down2 = down / m - up2 * up2;

                var tmp = lda - up2;
                // A value is kept while its distance from the others' mean is at most four of
                // their standard deviations.
                if (tmp * tmp <= down2 * 16)
                    tmpInts.Add(lda);
            }
        }

        int s2 = tmpInts.Sum();
        // Integer division truncates the mean; for example 2, 3 gives 2.
        return s2 / tmpInts.Count;
    }
}
