/// <summary>
/// Pool kinds placed in the down position; values must equal Pool's (BidimensionalArray casts them).
/// </summary>
public enum downObstacles
{
	enemy1 = Pool.enemy1,
	enemy2 = Pool.enemy2
}
