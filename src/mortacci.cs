/// <summary>
/// An enum with one member, tua, whose underlying value is 0.
/// </summary>
public enum mortacci
{
	tua
}
