/// <summary>
/// With none at 0, each levelN member's underlying value is N.
/// </summary>
public enum skinId
{
	none,
	level1,
	level2,
	level3,
	level4,
	level5,
	level6,
	level7,
	level8
}
