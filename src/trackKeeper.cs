/*
 * Gathers run statistics from tracked-event broadcasts: distance, warps, deaths, kills, the most
 * lanes seen at once, the most kills within one jump, and time spent at each lane count. Lane time
 * is measured from the last lane change, which is reset on start and continue, and warps and
 * deaths close the current interval. Update clears the per-jump kill count whenever no jump is
 * active and raises the lane maximum.
 */
using UnityEngine;

public class trackKeeper : MonoBehaviour {

	[SerializeField] private float totalDistance;
	[SerializeField] private int warps;
	[SerializeField] private int deaths;
	[SerializeField] private int kills;
	[SerializeField] private int maxLanesAtOnce;
	[SerializeField] private int maxPassAtOnce;
	[SerializeField] private float[] aggregateLanesTimes = new float[7]; // one for each number of lanes 2- 8 --> 2 additions!
    private int totalPassThisJump;
    private float lastLaneNumberChangeTime;
	public static trackKeeper instance;

	public enum trackedEventType{
		warp,
		playerDeath,
		enemyDead,
		roadWalked
	}

	public float TotalDistance {
		get {
			return totalDistance;
		}
	}

	public int Warps {
		get {
			return warps;
		}
	}

	public int Deaths {
		get {
			return deaths;
		}
	}

	public int Kills {
		get {
			return kills;
		}
	}

	public int MaxLanesAtOnce {
		get {
			return maxLanesAtOnce;
		}
	}

	public int MaxPassAtOnce {
		get {
			return maxPassAtOnce;
		}
	}

	public float[] AggregateLanesTimes {
		get {
			return aggregateLanesTimes;
		}
	}

	/// <summary>
	/// The counters reset only here, so start and continue leave them running.
	/// </summary>
	public void Awake(){
		instance = this;
		totalDistance = 0;
		warps = 0;
		deaths = 0;
		kills = 0;
		maxLanesAtOnce = 0;
		maxPassAtOnce = 0;
		
		eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.trackedEventHappened, updateTrackedEvent);
		eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameStart, onStartGame);
		eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameContinue, onContinueGame);
	}

	public void OnDestroy(){
		eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.trackedEventHappened, updateTrackedEvent);
		eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameStart, onStartGame);
		eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameContinue, onContinueGame);

    }

	public void onStartGame(object o, eventArgExtend e){
		// A new array is made on each start, so a reference taken earlier through
		// AggregateLanesTimes keeps the old totals.
		aggregateLanesTimes = new float[7];
		lastLaneNumberChangeTime = Time.time;
	}

	public void onContinueGame(object o, eventArgExtend e){
		lastLaneNumberChangeTime = Time.time;
	}

	public void updateTrackedEvent(object o, eventArgExtend e){
		trackedEventType type = (e as trackEventArg).trackType;

		switch (type) {
			case trackedEventType.warp:
				warps++;
				// Closes the interval at the current lane count, e.g. a warp at 3 lanes 12 seconds
				// after the last change adds 12 to slot 1.
				aggregateLanesTimes[AlleyDataHolder.currentLanes - 2] += Time.time - lastLaneNumberChangeTime;
				lastLaneNumberChangeTime = Time.time;
				break;
			case trackedEventType.playerDeath:
				deaths++;
				aggregateLanesTimes[AlleyDataHolder.currentLanes - 1] += Time.time - lastLaneNumberChangeTime;
				lastLaneNumberChangeTime = Time.time;
				break;
			case trackedEventType.enemyDead:
				kills++;

				//track max pass
                totalPassThisJump++;
                // Only kills during a jump can raise the record; between jumps Update clears the
                // counter every frame.
                if(totalPassThisJump > maxPassAtOnce && JumpExecutor.isJumping){
                    maxPassAtOnce = totalPassThisJump;
                }
                break;
			case trackedEventType.roadWalked:
				//track distance
				totalDistance += (e as trackEventArg).amount;
				break;
		}

	}

    public void Update()
    {
        if (!JumpExecutor.isJumping)
        {
            totalPassThisJump = 0;
        }

        // Lane count is sampled once per frame, so a count that exists only between frames is not
        // seen.
        if (AlleyDataHolder.currentLanes > maxLanesAtOnce){
            maxLanesAtOnce = AlleyDataHolder.currentLanes;
        }
    }
}
