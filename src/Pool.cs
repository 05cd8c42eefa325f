/// <summary>
/// Every kind of object PoolManager keeps. upObstacles and downObstacles reuse these values.
/// </summary>
public enum Pool
{
	baseCouple,
	bgModule,
	rowPrefab,
	enemyScorePopup,
	enemy1,
	enemy2,
	enemy3,
	warp,
	mariostar,
	firebomb,
	shield,
	prop
}
