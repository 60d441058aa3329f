using System;
using System.Collections.Generic;
using System.Windows;

/// <summary>Implementation of the assignment problem algorithm (Hungarian algorithm, Kuhn-Munkres algorithm)</summary>
public static class TrackingAssignmentSolver
{
    #region Data

    /// <summary>Solve the assignment problem</summary>
    /// <param name="costMatrix">The cost matrix.</param>
    /// <returns>Row-to-column assignment</returns>
    public static int[] SolveAssignment(double[,] costMatrix)
    {
        // Only the row count is read, so the matrix must be square. ConvertToStandardForm produces
        // that shape; with fewer columns than rows the indexing below throws.
        var n = costMatrix.GetLength(0);

        if (n == 0)
        {
            return new int[0];
        }

        // Get the maximum value for each row (u) and column(v).
        var u = new double[n];
        var v = new double[n];

        // Maximization.
        for (int i = 0; i < n; i++)
        {
            // These start values make u[i] + v[j] >= cost[i, j] for every cell. The loop keeps
            // that bound, and cells where it is equal act as edges, so the result has the largest
            // total cost.
            u[i] = costMatrix[i, 0];
            for (int j = 0; j < n; j++)
            {
                if (costMatrix[i, j] > u[i])
                {
                    u[i] = costMatrix[i, j];
                }
            }
            // v is indexed by column; reusing i here is valid only because the matrix is square.
            v[i] = 0;
        }

        // rowLinks[i] is the column given to row i, and columnLinks[j] is the row given to column
        // j. -1 means unlinked, and both arrays always change together.
        var rowLinks = new int[n];
        var columnLinks = new int[n];
        for (int i = 0; i < n; i++)
        {
            rowLinks[i] = columnLinks[i] = -1;
        }

        int cnt = 0;
        // Each pass either links one more row, or lowers potentials and searches again from the
        // same free row.
        while (cnt < n)
        {
            // Find a row that is unconnected.
            int start = 0;
            // No bound check is needed: while cnt < n, at least one row is still unlinked.
            for (; rowLinks[start] != -1; start++) { }

            // For one search, startsUp[j] is the row that reached column j and startsLeft[i] is
            // the column that reached row i; -1 means not visited.
            var startsLeft = new int[n];
            var startsUp = new int[n];
            for (int j = 0; j < n; j++)
            {
                startsLeft[j] = startsUp[j] = -1;
            }

            // Marks the start row as visited; the path walk below stops when it returns to this
            // row.
            startsLeft[start] = start;
            int end = -1;
            var agenda = new int[n];

            // Search to extend the solution.
            agenda[0] = start;
            // ap is the number of rows on the agenda stack; rows are taken last in, first out.
            int ap = 1;
            while (ap > 0)
            {
                // Extract another location to expand from
                int ptr = agenda[(ap = ap - 1)];

                for (int j = 0; j < n; j++)
                {
                    /*
                     * From: http://www.netlib.org/utk/people/JackDongarra/etemplates/node192.html
                     * Shortest augmenting path algorithm:
                     * An augmenting path is a sequence such that all nodes already have links (links(odd entries of the sequence), edges (even entries of the sequence) are free.
                     * The algorithm: Start by taking some path. If you are stuck, step back (in the sequence) to the last place you could make a choice.
                     * In this case two cases can occur:
                     * 1. Either there are other free edges that you then can follow to augment the system by one step.
                     * 2. Or it turns out that only link edges remains. Then you remove the last member in the sequence constructed and start again from there.
                     */

                    double dif = Math.Abs(u[ptr] + v[j] - costMatrix[ptr, j]);
                    // A cell is an edge only when u + v matches its cost within 1e-8, which
                    // absorbs rounding from delta updates. Each column is visited at most once per
                    // search.
                    if (dif < 0.00000001 && startsUp[j] == -1)
                    {
                        if (columnLinks[j] == -1)
                        {
                            // A free column ends the search: setting ap to zero and breaking
                            // leaves both loops.
                            end = j;
                            startsUp[end] = ptr;
                            ap = 0;
                            break;
                        }
                        else
                        {
                            // The column is already linked, so the search goes on from the row
                            // that owns it.
                            startsUp[j] = ptr;
                            startsLeft[columnLinks[j]] = j;
                            agenda[ap++] = columnLinks[j];
                        }
                    }
                }
            }

            if (end != -1) // reached an unlinked node
            {
                // Walks back from the free column, linking each column to the row that reached it,
                // which adds one link overall. Example: start row 0 reaches column 2 owned by row
                // 1, and row 1 reaches free column 3, so row 1 gets 3 and row 0 gets 2.
                while (true)
                {
                    int tmp = startsUp[end];
                    rowLinks[tmp] = end;
                    columnLinks[end] = tmp;
                    if (tmp == start)
                        break;
                    end = startsLeft[tmp];
                }
                cnt++;
            }
            else
            {
                // Only links remain.
                // Readjust the row and column values to create new possibilities

                // First we search all marked rows and unmarked columns for the smallest delta value

                double delta = double.MaxValue;
                // Smallest slack between a visited row and an unvisited column. It is never
                // negative while the bound holds, and subtracting it makes at least one such cell
                // an edge.
                for (int i = 0; i < n; i++)
                {
                    if (startsLeft[i] != -1)
                    {
                        for (int j = 0; j < n; j++)
                        {
                            if (startsUp[j] == -1)
                            {
                                double c = u[i] + v[j] - costMatrix[i, j];
                                if (c < delta)
                                {
                                    delta = c;
                                }
                            }
                        }
                    }
                }

                // Then we subtract or add the delta depending on if we have a link on the row or the column
                // Marked rows: subtract
                // Marked columns: add
                // In other words, we get a zero on one marked column/row pair not yet linked
                for (int i = 0; i < n; i++)
                {
                    // Visited columns gain what visited rows lose, so existing edges stay tight
                    // and u + v >= cost still holds.
                    if (startsLeft[i] != -1)
                    {
                        u[i] -= delta;
                    }
                    if (startsUp[i] != -1)
                    {
                        v[i] += delta;
                    }
                }
            }
        }

        // rowLinks[i] is the column assigned to row i; every entry is set once all n rows are
        // linked.
        return rowLinks;
    }

    /// <summary>Calculates the cost matrix.</summary>
    /// <param name="points1">The first set of points.</param>
    /// <param name="points2">The second set of points.</param>
    /// <returns>Cost matrix.</returns>
    public static double[,] ComputeDistanceMatrix(Point[] points1, Point[] points2)
    {
        if (points1 == null || points2 == null || points1.Length == 0 || points2.Length == 0)
        {
            throw new ArgumentException("Zero number of points");
        }

        int n1 = points1.Length;
        int n2 = points2.Length;
        var costMatrix = new double[n1, n2];
        for (int i = 0; i < n1; i++)
        {
            for (int j = 0; j < n2; j++)
            {
                // Rows follow points1 and columns follow points2. Each cell is the Euclidean
                // distance, e.g. (0,0) to (3,4) gives 5.
                costMatrix[i, j] = (points2[j] - points1[i]).Length;
            }
        }
        return costMatrix;
    }

    /// <summary>Converts a cost matrix to standard form where the number of rows is the same as the number of columns</summary>
    /// <param name="costMatrix">The cost matrix.</param>
    /// <returns>Matrix in standard form</returns>
    public static double[,] ConvertToStandardForm(double[,] costMatrix)
    {
        if(costMatrix == null || costMatrix.GetLength(0) == 0 || costMatrix.GetLength(1) == 0)
        {
            throw new ArgumentException("Zero matrix");
        }

        int n1 = costMatrix.GetLength(0);
        int n2 = costMatrix.GetLength(1);

        // A square input is returned as the same instance, not a copy.
        if (n2 == n1) // Nothing needed
        {
            return costMatrix;
        }
        else
        {
            int size = Math.Max(n2, n1);

            // Example: size 3 gives double.MaxValue / 4 per cell, so a sum of up to size + 1 such
            // cells stays finite.
            double largeValue = double.MaxValue / (size + 1); // To make sure there is no overflow during the computation

            var newMatrix = new double[size, size];
            for (int i = 0; i < n1; i++)
            {
                for (int j = 0; j < n2; j++)
                {
                    newMatrix[i, j] = costMatrix[i, j];
                }
            }

            // Append dummy rows or columns
            if (size > n1)
            {
                // All cells of a dummy row or column hold the same value, so whatever a dummy
                // takes, the real rows still get their best assignment.
                for (int k1 = n1; k1 < size; k1++)
                {
                    for (int k2 = 0; k2 < n2; k2++)
                    {
                        newMatrix[k1, k2] = largeValue;
                    }
                }
            }
            else
            {
                for (int k1 = 0; k1 < n1; k1++)
                {
                    for (int k2 = n2; k2 < size; k2++)
                    {
                        newMatrix[k1, k2] = largeValue;
                    }
                }
            }
            return newMatrix;
        }
    }

    /// <summary>
    /// Filled with -1 so that no assignment can be told apart from index 0.
    /// </summary>
    static int[] AllocateIntMassif(int size)
    {
        var arr = new int[size];
        for (int i = 0; i < size; ++i)
        {
            arr[i] = -1; // no assignement
        }
        return arr;
    }

    /// <summary>
    /// Returns a new negated matrix and leaves the input unchanged. The maximizing solver then
    /// minimizes total distance.
    /// </summary>
    static double[,] ChangeSignMatrix(double[,] matrix)
    {
        int size1 = matrix.GetLength(0);
        int size2 = matrix.GetLength(1);

        var newMatrix = new double[size1, size2];
        for (int i = 0; i < size1; ++i)
            for (int j = 0; j < size2; ++j)
                newMatrix[i, j] = -matrix[i, j];

        return newMatrix;
   }

    /// <summary>Match points on one frame with points on the next frame</summary>
    /// <param name="points1">The points on the previous frame.</param>
    /// <param name="points2">The points on the next frame.</param>
    /// <returns>Matching previous points with next points</returns>
    public static int[] MatchPoints(Point[] points1, Point[] points2)
    {
        // The result has one entry per points1 item: its index in points2, or -1. -1 appears only
        // when points1 has more points than points2.
        if (points1 == null || points2 == null || points1.Length == 0 || points2.Length == 0)
        {
            throw new ArgumentException("Zero number of points");
        }

        int n1 = points1.Length;
        int n2 = points2.Length;
        // type 0 means equal counts, 1 means fewer previous points, and 2 means more previous
        // points.
        int type = 0;

        // If number of points does not match matrix is not square and does not conform to assumptions
        // Dummy rows and columns are added to square the matrix
        if (n1 < n2) // n2 >= n1 columns
        {
            type = 1;
        }
        else if (n1 > n2) // n1 >= n2 rows
        {
            type = 2;
        }
        double[,] costMatrix = null;
        if (type == 2)
        {
            // The smaller set always goes into the rows, so padding only ever adds dummy rows.
            costMatrix = ComputeDistanceMatrix(points2, points1);
        }
        else
        {
            costMatrix = ComputeDistanceMatrix(points1, points2);
        }

        var newMatrix = ConvertToStandardForm(costMatrix);
        // Convert maximisation matrix into minimisation matrix:
        newMatrix = ChangeSignMatrix(newMatrix);

        int[] matching = SolveAssignment(newMatrix);

        switch (type)
        {
            case 1: // matching.Length = points2.Length = n2
                // Entries past n1 belong to dummy rows and are dropped; the points2 items they
                // took stay unmatched.
                Array.Resize(ref matching, n1);
                break;
            case 2: // matching.Length = points1.Length = n1
                // Because the resulting result is the inverse of what we need i.e. matching[i] = j means the link between
                // the ith row in the matrix points2 and the jth column in the matrix points1 we need to invert the result
                // to get what what we need - matching[j] = i means the link between the jth column in the matrix points1 and 
                // ith row in the matrix points2 we need to invert the result
                int[] resultMatching = AllocateIntMassif(n1);
                // Only the first n2 rows are real; points1 items taken by dummy rows stay -1.
                // Example: n1 = 3, n2 = 2 and solver result {2, 0, 1} give {1, -1, 0}.
                for (int i = 0; i < n2; ++i)
                {
                    resultMatching[matching[i]] = i;
                }
                matching = resultMatching;
                break;
            case 0: // matching.Length = n1 = n2
                break;
        }
        return matching;
    }
    
    /// <summary>Splits the data into groups separated by long time gaps between frames</summary>
    /// <param name="objs">The objs.</param>
    /// <param name="frameTimes">The frame times.</param>
    /// <param name="gapRatio">The gap ratio.</param>
    /// <returns>Data in form of groups</returns>
    public static List<List<T>> SplitByTimeGaps<T>(List<T> objs, List<DateTime> frameTimes, double gapRatio)
    {
        if (objs == null || objs.Count == 0)
        {
            throw new ArgumentException("Zero number of objects");
        }

        int n = objs.Count;

        // frameTimes[i] is the time of objs[i], so the two lists must be the same length.
        if (frameTimes.Count != n)
        {
            throw new ArgumentException("Inconsistency of the number of objects and times");
        }

        // Groups keep frame order. When nothing is split, the single group is the objs list
        // itself.
        var data = new List<List<T>>();

        // Fewer than three objects give fewer than two gaps, which is too few to compare, so all
        // stay in one group.
        if (n < 3)
        {
            data.Add(objs);
        }
        else
        {
            // For groups composition the maximum and minimum gap between frames are computed
            TimeSpan[] times = new TimeSpan[n - 1];
            for (int i = 0; i < n - 1; ++i)
            {
                times[i] = frameTimes[i + 1] - frameTimes[i];
            }

            TimeSpan maxTime = TimeSpan.Zero;
            TimeSpan minTime = maxTime;
            // The scan covers every gap, including the one between the first two frames. Zero and
            // negative gaps are skipped.
            for (int i = 0; i < n - 1; ++i)
            {
                if (times[i] > TimeSpan.Zero)
                {
                    if (minTime == TimeSpan.Zero)
                    {
                        minTime = times[i];
                        maxTime = minTime;
                    }
                    else
                    {
                        if (times[i] < minTime)
                        {
                            minTime = times[i];
                        }
                        else if (times[i] > maxTime)
                        {
                            maxTime = times[i];
                        }
                    }
                }
            }
            // Still zero when no counted gap is positive, e.g. every frame has the same time.
            if (maxTime == TimeSpan.Zero) // No proper time difference found
            {
                data.Add(objs);
            }
            else
            {
                // If the ratio of minimum to maximum is below gapRatio, groups could be build
                if (minTime.TotalMilliseconds / maxTime.TotalMilliseconds < gapRatio)
                {
                    // The threshold is the smallest gap less one tick (0.0001 ms), divided by the
                    // ratio. Example: min 40 ms and ratio 0.5 give 79.9998 ms, so an 80 ms gap
                    // starts a new group.
                    double gap = (minTime - TimeSpan.FromTicks(1)).TotalMilliseconds / gapRatio; // To reduce inaccuracy a tick have to be deduced 

                    var group = new List<T>();
                    group.Add(objs[0]);

                    // i runs up to n so the last group is flushed; times[i - 1] is the gap just
                    // before objs[i].
                    for (int i = 1; i <= n; ++i)
                    {
                        // if objs[i] takes a frame of its own, add current group to data and start a new one
                        if (i == n || times[i - 1].TotalMilliseconds > gap)
                        {
                            if (group.Count > 0)
                            {
                                data.Add(group);
                            }
                            if (i < n)
                            {
                                group = new List<T>();
                                group.Add(objs[i]);
                            }
                        }
                        else
                        {
                            group.Add(objs[i]);
                        }
                    }
                }
                else
                {
                    data.Add(objs);
                }
            }
        }

        return data;
    }
    
    /// <summary>Matches objects from groups of objects with points from groups of points</summary>
    /// <param name="allObjs">All objects.</param>
    /// <param name="points">The points.</param>
    /// <param name="times">The times.</param>
    /// <param name="speedThreshold">The speed threshold.</param>
    /// <returns>Grouped objects matching points</returns>
    /// <exception cref="System.Exception">
    /// </exception>
    public static List<List<T>> TrackGroupsAcrossFrames<T>(List<List<T>> allObjs, List<List<Point>> points, List<DateTime> times, double speedThreshold)
    {
        // Group k holds the objects of one frame, points[k] holds their positions in the same
        // order, and times[k] is the frame time. Every group needs at least one point, because
        // MatchPoints throws on an empty set.
        int gc = allObjs.Count;
        // points.Count == gc expected
        if (points.Count != gc)
        {
            throw new Exception("Mind of the number of groups of objects and points");
        }

        var packs = new List<List<T>>();
        // One pack is opened per object of the first group. distances[p] is the sum of per-step
        // speeds recorded for pack p.
        int np = allObjs[0].Count;

        // indices[i] is the pack that the i-th previous point belongs to.
        var indices = new int[np];
        var distances = new List<double>(new double[np]);
        // No previous objects - create empty packs
        for (int i = 0; i < np; ++i)
        {
            var pack = new List<T>();
            // Initial objects are created anew
            pack.Add(allObjs[0][i]);
            packs.Add(pack);

            indices[i] = i;
        }

        // Previous points whose match was refused, carried to the next step with their pack index.
        var missingPoints = new List<Point>();
        var missingIndices = new List<int>();

        for (int k = 1; k < gc; k++)
        {
            if (allObjs[k].Count != points[k].Count)
            {
                throw new Exception("Mind of the number of objects and points in the group" + k);
            }

            Point[] p0 = points[k - 1].ToArray();
            Point[] p1 = points[k].ToArray();
            // Group k should have the same number of objects as points
            T[] allObjs1 = allObjs[k].ToArray();

            // Append points that were not assigned
            if (missingPoints.Count > 0)
            {
                // Carried points join the previous points for one more try and are cleared here,
                // so a point is carried again only if refused again.
                int n0 = p0.Length;
                int n1 = missingPoints.Count;
                Array.Resize(ref p0, n0 + n1); 

                Array.Resize(ref indices, n0 + n1);
                for (int i = 0; i < n1; ++i)
                {
                    p0[n0 + i] = missingPoints[i];
                    indices[n0 + i] = missingIndices[i];
                }

                missingPoints.Clear();
                missingIndices.Clear();
            }

            int nCurrentPoints = p0.Length;
            int nNewPoints = p1.Length;

            // matching[i] is the new point for p0[i], or -1 when p0 is larger. An unmatched pack
            // simply stops growing.
            int[] matching = MatchPoints(p0, p1); // matching.Length = p0.Length

            int[] currentMatchedNodes = AllocateIntMassif(nNewPoints);
            // Becomes indices for the next step, indexed by position in p1.
            int[] currentObjectsForPacks = AllocateIntMassif(nNewPoints); // To track objects that were discontinued

            // Seconds between the two frames; this must be positive, and times needs at least gc
            // entries.
            double mult = (times[k] - times[k - 1]).TotalSeconds;
            if (mult <= 0d)
            {
                throw new Exception("Invalid time difference value for group" + k);
            }

            for (int i = 0; i < nCurrentPoints; i++)
            {
                int j = matching[i];
                if (j >= 0)
                {
                    int indexPack = indices[i];
                    double speed = (p1[j] - p0[i]).Length/mult;
                    double speedPrev = distances[indexPack];
                    int packSize = packs[indexPack].Count;
                    // Packs with one object or a zero speed sum always accept. Example: 10 units
                    // in 0.5 s gives speed 20, and a 3-object pack with sum 20 averages 10, so the
                    // ratio is 2 and the match is refused if speedThreshold <= 2.
                    if (speedPrev != 0d && packSize > 1)
                    {
                        speedPrev /= (packSize - 1);
                        if (speed/speedPrev >= speedThreshold)
                        {
                            // On refusal the new object stays unmatched and opens its own pack
                            // below, while the old point tries again next step.
                            missingPoints.Add(p0[i]); //  Add to the next loop
                            missingIndices.Add(indexPack);
                            continue; // Give one more chance: here the pack won't be updated - the new object will be created in the next step
                        }
                    }

                    packs[indexPack].Add(allObjs1[j]);
                    distances[indexPack] += speed;

                    currentMatchedNodes[j] = i;
                    currentObjectsForPacks[j] = indexPack;
                }                
            }

            // Each p1 point without an accepted match opens a pack, so afterwards every entry of
            // currentObjectsForPacks is a valid pack index.
            for (int ip = 0; ip < nNewPoints; ip++)
            {
                if (currentMatchedNodes[ip] < 0)
                {
                    int packsCount = packs.Count;
                    packs.Add(new List<T>()); 
                    distances.Add(0d);

                    packs[packsCount].Add(allObjs1[ip]);
                    currentObjectsForPacks[ip] = packsCount;
                }
            }
            indices = currentObjectsForPacks;
        }

        return packs;
    }
    #endregion
}
