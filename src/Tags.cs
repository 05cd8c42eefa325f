/// <summary>
/// Project tags; scripts compare a tag with a member's name, so names must match the tags exactly.
/// </summary>
public enum Tags
{
	Player,
	Obstacle,
	LaneBase,
	Background,
	SignalCollider
}
