// Stand-in for the RandomFromDistribution plugin: values in [min, max] drawn from UnityEngine.Random by four distributions.
// The game passes its own global enums ConfidenceLevel_e and Direction_e, which this assembly cannot name: they come in as System.Enum and are read by member name.
using System;
using System.Collections.Generic;

public static class RandomFromDistribution
{
    // Two-sided standard normal quantile for each ConfidenceLevel_e member.
    static readonly Dictionary<string, double> cutoffs = new Dictionary<string, double>
    {
        { "_60", 0.8416 }, { "_80", 1.2816 }, { "_90", 1.6449 }, { "_95", 1.9600 },
        { "_98", 2.3263 }, { "_99", 2.5758 }, { "_998", 3.0902 }, { "_999", 3.2905 }
    };

    static float Value() { return UnityEngine.Random.value; }
    static bool Left(Enum direction) { return direction.ToString() == "Left"; }
    static float Scale(float min, float max, double u) { return min + (float)u * (max - min); }

    /// Density on the range is a straight line through its middle with the given slope (per unit of the range, the mean height being 1), cut at zero.
    public static float RandomRangeLinear(float min, float max, float slope)
    {
        double top = 1 + Math.Abs(slope) / 2.0;
        while (true)
        {
            double u = Value();
            if (Value() * top <= 1 + slope * (u - 0.5)) return Scale(min, max, u);
        }
    }

    /// Normal around the middle of the range, with the range ending at the confidence level's cutoff; draws beyond it are drawn again.
    public static float RandomRangeNormalDistribution(float min, float max, Enum confidence_level_cutoff)
    {
        double c;
        if (!cutoffs.TryGetValue(confidence_level_cutoff.ToString(), out c)) c = cutoffs["_999"];
        double z;
        do z = Math.Sqrt(-2.0 * Math.Log(Value())) * Math.Cos(2.0 * Math.PI * Value());
        while (!(Math.Abs(z) <= c));
        return Scale(min, max, (z / c + 1) / 2);
    }

    /// Density rises in a straight line from 1 at one end to 1 + skew at the end the direction names.
    public static float RandomRangeSlope(float min, float max, float skew, Enum direction)
    {
        double r = Value(), u;
        if (Math.Abs(skew) < 1e-6) u = r;
        else u = (-1 + Math.Sqrt(1 + 2 * skew * r * (1 + skew / 2.0))) / skew;
        return Scale(min, max, Left(direction) ? 1 - u : u);
    }

    /// Density grows as the distance from the far end to the power of exponent (1: a triangle) toward the end the direction names.
    public static float RandomRangeExponential(float min, float max, float exponent, Enum direction)
    {
        double u = Math.Pow(Value(), 1.0 / (exponent + 1));
        return Scale(min, max, Left(direction) ? 1 - u : u);
    }
}
