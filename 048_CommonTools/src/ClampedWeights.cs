/*
 * Holds four weights, each clamped to [0, 1], with Gamma capped so Alpha + Gamma stays at most 1
 * and Delta capped so Beta + Delta does likewise. Equality is approximate, per component within
 * Tolerance. IsEmpty compares against Empty, which is (0, 0, 1, 1).
 */
using System;
using CommonTools;

/// <summary>
/// Значения должны лежать в диапозоне [0d; 1d]
/// </summary>
public struct ClampedWeights : IEquatable<ClampedWeights>
{
    public readonly double Alpha;
    public readonly double Beta;
    public readonly double Gamma;
    public readonly double Delta;

    private const double Tolerance = 0.00001d;
    public bool IsEmpty
    {
        get { return Equals(Empty); }
    }
    public static ClampedWeights Empty
    {
        get { return EmptyValue; }
    }

    public ClampedWeights(double alpha, double beta, double gamma, double delta)
    {
        Alpha = MathComparableUtils<double>.Clamp(alpha, 0d, 1d);
        Beta = MathComparableUtils<double>.Clamp(beta, 0d, 1d);
        Gamma = MathComparableUtils<double>.Clamp(gamma, 0d, 1d);
        Delta = MathComparableUtils<double>.Clamp(delta, 0d, 1d);


        // The caps use the already clamped values and only ever lower Gamma or Delta. For example,
        // alpha 0.7 with gamma 0.5 keeps Alpha at 0.7 and sets Gamma to 1 - 0.7, about 0.3.
        if (Gamma + Alpha > 1d)
            Gamma = 1d - Alpha;

        if (Delta + Beta > 1d)
            Delta = 1d - Beta;
    }

    #region Operators
    public bool Equals(ClampedWeights other)
    {
        // Because of the tolerance this equality is not transitive.
        return Math.Abs(Alpha - other.Alpha) < Tolerance &&
               Math.Abs(Beta - other.Beta) < Tolerance &&
               Math.Abs(Gamma - other.Gamma) < Tolerance &&
               Math.Abs(Delta - other.Delta) < Tolerance;
    }
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(obj, null))
        {
            return false;
        }

        return obj is ClampedWeights && Equals((ClampedWeights)obj);
    }

    // override object.GetHashCode
    public override int GetHashCode()
    {
        // Equals compares within Tolerance, so only a constant hash stays consistent with it.
        return 0;
    }

    public static bool operator ==(ClampedWeights a, ClampedWeights b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(ClampedWeights a, ClampedWeights b)
    {
        return !a.Equals(b);
    }
    #endregion

    private static readonly ClampedWeights EmptyValue = new ClampedWeights(0d, 0d, 1d, 1d);
}
