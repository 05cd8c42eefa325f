/// <summary>
/// Distributions IXTANIX_Randomizer can draw from.
/// </summary>
public enum numericDistributions
{
	linear,
	normal,
	slope,
	exponential
}
