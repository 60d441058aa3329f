using Gardalor.Analysis;
using Gardalor.Archiving;
using System;
using System.Collections.Generic;
using System.Windows;
using InteractiveSearch.Common.CrossCameraTracking;
using Gardalor;
using System.Linq;

public static class FrameLinkGrouping
{
    /// <summary>
    /// That function returns the top center point of bounds
    /// </summary>
    /// <param name="bounds">That bound</param>
    /// <returns>Top center of bound</returns>
    public static System.Windows.Point GetTopCenter(System.Windows.Rect bounds)
    {
        // Half of the top edge vector added to TopLeft gives the midpoint; for a rect at (10, 20)
        // with width 40 the result is (30, 20).
        return bounds.TopLeft + .5 * (bounds.TopRight - bounds.TopLeft);
    }

    /// <summary>
    /// That function return groups of property objects
    /// </summary>
    /// <typeparam name="T0">Object type</typeparam>
    /// <typeparam name="T1">Property type</typeparam>
    /// <param name="items">Input objects</param>
    /// <param name="getter">Property getter</param>
    /// <returns>Grouped objects</returns>
    private static List<List<T0>> GroupBy<T0, T1>(List<T0> items, PropertyGetter<T0, T1> getter)
    {
        // A null list yields null rather than an empty group list, so callers must handle both.
        if (items == null)
        {
            return null;
        }

        List<List<T0>> groups = new List<List<T0>>();
        List<T1> pList = new List<T1>();
        int n = items.Count;

        for (int i = 0; i < n; ++i)
        {
            T1 value = getter(items[i]);

            // Groups keep the order in which each distinct value first appears; IndexOf uses
            // default equality, so the lookup is linear and the whole grouping is quadratic in the
            // number of items.
            int index = pList.IndexOf(value);

            if (index >= 0)
            {
                groups[index].Add(items[i]);
            }
            else
            {
                List<T0> group = new List<T0>();
                group.Add(items[i]);

                groups.Add(group);
                pList.Add(value);
            }
        }

        return groups;
    }

    /// <summary>
    /// That function group frame part links by source id
    /// </summary>
    /// <param name="links">Links</param>
    /// <returns>Grouped links</returns>
    public static List<List<FramePartLink>> GroupBySourceId(List<FramePartLink> links)
    {
        return GroupBy(links, (link) => link.srcid);
    }

    /// <summary>
    /// That function group frame part links by timestamp
    /// </summary>
    /// <param name="links">Links</param>
    /// <returns>Grouped links</returns>
    public static List<List<FramePartLink>> GroupByTimestamp(List<FramePartLink> links)
    {
        return GroupBy(links, (link) => link.timestmp);
    }

    /// <summary>
    /// That function set property value to all values of list
    /// </summary>
    /// <typeparam name="T0">Type of object</typeparam>
    /// <typeparam name="T1">Type of parameter</typeparam>
    /// <param name="items">Input objects</param>
    /// <param name="value">Property</param>
    /// <param name="setter">Property setter</param>
    private static void AssignProperty<T0, T1>(List<T0> items, T1 value, PropertySetter<T0, T1> setter)
    {
        // Empty or null groups are skipped silently so the group-to-value pairing can still
        // proceed.
        if (items == null || items.Count == 0)
        {
            return;
        }

        int n = items.Count;

        for (int i = 0; i < n; ++i)
        {
            setter(items[i], value);
        }
    }

    /// <summary>
    /// That function set property value to all values of list
    /// </summary>
    /// <typeparam name="T0">Type of object</typeparam>
    /// <typeparam name="T1">Type of parameter</typeparam>
    /// <param name="groups">Input objects</param>
    /// <param name="values">Property</param>
    /// <param name="setter">Property setter</param>
    public static void AssignProperty<T0, T1>(List<List<T0>> groups, List<T1> values, PropertySetter<T0, T1> setter)
    {
        // Both null is treated as nothing to assign; only one null is a mismatch.
        if (groups == null && values == null)
        {
            return;
        }

        if(groups == null || values == null)
        {
            throw new ArgumentException("Groups do not correspond to the properties");
        }

        int n = groups.Count;

        // Groups and values are paired by position, so their counts must match exactly.
        if(n != values.Count)
        {
            throw new ArgumentException("The number of groups do not correspond to the number of properties");
        }

        for (int i = 0; i < n; ++i)
        {
            AssignProperty(groups[i], values[i], setter);
        }
    }

    /// <summary>
    /// That function process input frames and group collection
    /// and clean them to not contained frames with the same
    /// person or not valuable data
    /// </summary>
    /// <param name="primary">Frame part links with full weight</param>
    /// <param name="secondary">Frame part links with reduced weight</param>
    /// <param name="threshold">Coefficient (threshold)</param>
    /// <returns>Cleaned collection</returns>
    public static List<FramePartLink> SelectNonOverlapping(List<FramePartLink> primary, List<FramePartLink> secondary, double threshold)
    {
        // Primary links come first, so an index below primary.Count marks a primary link.
        List<FramePartLink> all = new List<FramePartLink>(primary);
        all.AddRange(secondary);

        int count = all.Count;
        List<FramePartLink> result = new List<FramePartLink>();

        double[] weights = new double[count];
        double[] scores = new double[count];
        Rect[] bounds = new Rect[count];

        for (int i = 0; i < count; ++i)
        {
            if(i < primary.Count)
            {
                // Primary links count fully and secondary ones a tenth, so a secondary link alone
                // scores 0.1 against a primary's 1.
                weights[i] = 1;
            }
            else
            {
                weights[i] = .1;
            }

            FramePartLink link = all[i];
            bounds[i] = link.position;
       }

        double[,] overlaps = new double[count, count];

        for (int i = 0; i < count; ++i)
        {
            scores[i] = weights[i];
            Rect current = bounds[i];

            // Each unordered pair is visited once, and both members gain score from it.
            for (int k = i - 1; k >= 0; --k)
            {
                Rect other = bounds[k];
                double overlap = GetArea(Rect.Intersect(current, other));

                overlaps[k, i] = overlaps[i, k] = overlap;

                // Dividing by the larger area keeps each term in the range 0 to the other's
                // weight; a 50-unit overlap of areas 100 and 200 adds 0.25 times that weight.
                double maxArea = Math.Max(GetArea(current), GetArea(other));

                // If both rectangles have zero area, maxArea is zero and the division yields NaN,
                // which disturbs the sort order.
                scores[i] += overlap * weights[k] / maxArea;
                scores[k] += overlap * weights[i] / maxArea;
            }
        }

        // The scores array is sorted in place along with the indices, so it is no longer indexed
        // by link after this call.
        int[] order = GetSortedIndices(scores);

        // Walking from the end visits links from highest score to lowest.
        for (int i = count - 1; i >= 0; --i)
        {
            int k = order[i];

            // An index of -1 marks a link already suppressed by a higher-scored one.
            if (k >= 0)
            {
                result.Add(all[k]);

                for (int j0 = i - 1; j0 >= 0; --j0)
                {
                    int j1 = order[j0];

                    if (j1 >= 0)
                    {
                        double minArea = Math.Min(GetArea(bounds[j1]), GetArea(bounds[k]));

                        // The overlap is measured against the smaller rectangle, so a box mostly
                        // inside a kept box is dropped; with threshold 0.5 and a smaller area of
                        // 100, an overlap of 50 or more suppresses it.
                        if (overlaps[k, j1] >= (threshold * minArea))
                        {
                            order[j0] = -1;
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// This function calculate square of the rectangular space
    /// </summary>
    /// <param name="rect">Rectangular range</param>
    /// <returns>Square of space</returns>
    private static double GetArea(Rect rect)
    {
        double area = 0;

        // Rect.Intersect returns Rect.Empty when there is no overlap, whose width and height are
        // negative infinity, so it is mapped to zero area here.
        if (rect.IsEmpty == false)
        {
            area = rect.Width * rect.Height;
        }

        return area;
    }

    /// <summary>
    /// This function calculate indices (sorted indicies)
    /// </summary>
    /// <param name="values">Floating sequence</param>
    /// <returns>Indices</returns>
    private static int[] GetSortedIndices(double[] values)
    {
        int[] indices = new int[values.Length];

        for (int n = 0; n < indices.Length; ++n)
        {
            indices[n] = n;
        }

        Array.Sort(values, indices);
        return indices;
    }
}
