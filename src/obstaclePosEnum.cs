/// <summary>
/// Obstacle positions; none is 0, so a default value means no obstacle.
/// </summary>
public enum obstaclePosEnum
{
	none,
	up,
	down
}
