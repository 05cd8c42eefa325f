/// <summary>
/// Pool kinds placed in the up position; values must equal Pool's (BidimensionalArray casts them).
/// </summary>
public enum upObstacles
{
	enemy3 = Pool.enemy3,
	warp = Pool.warp,
	mariostar = Pool.mariostar,
	firebomb = Pool.firebomb,
	shield = Pool.shield
}
