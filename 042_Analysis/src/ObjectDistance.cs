/*
 * Pairs an ImageObject with a double distance value in one record.
 */
using System;

public struct ObjectDistance
{
    public ImageObject Object;
    public double Distance;
};
