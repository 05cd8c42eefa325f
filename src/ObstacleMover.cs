/*
 * Scrolls two lists of scene objects toward negative local x every frame, one at a main speed and
 * one at a slower speed. Both speeds are scaled by the lane factor, a speed timer and the score.
 * Only the mover whose parent is the middle lane advances the static offsets that all movers
 * share. After the matching player's intro ends, the mover also tracks the distance run.
 * Section-destruction events prune the lists, and on disable the tracked distance is broadcast as
 * a roadWalked event before the lists are cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleMover : MonoBehaviour
{
    public float baseSpeed = 10;
	public float baseSlowSpeed= 5;
	public float currentSpeed;
	[SerializeField]private float currentSlowSpeed;
	public List<GameObject> toMove = new List<GameObject> ();
	public  List<GameObject> toMoveSlowly = new List<GameObject> ();
	
    /// <summary>
    /// These static values are shared by every ObstacleMover. ResetDataOnFirstPlayer zeroes them,
    /// and offsetTrashold only grows after tracking starts.
    /// </summary>
    [Tooltip("offset solo da inizio partita in poi")]
    public static float offsetTrashold = 0;
    [Tooltip("spostamento dei toMove rispetto a inizio scena (anche prima del play)")]
    public static float offset;
    [Tooltip("spostamento dei toMoveSlowly rispetto a inizio scena (anche prima del play)")]
    public static float offsetSlow;

    //Player transform, used to track run (for trophies)
    public Transform player;
    private bool doTrack = false;
    private float trackedDistance = 0;

    // Update is called once per frame
    void Update ()
	{
        updateSpeedValue();
        updatePositions();
        updateTrackedDistances();


	}

    //////////AUXILIARY FUNCTIONS

    private void updateSpeedValue()
    {
        currentSpeed = getSpeedTransformed(baseSpeed);
        currentSlowSpeed = getSpeedTransformed(baseSlowSpeed);
    }

    private float getSpeedTransformed(float speed)
    {
        // Example: speed 10, lane factor 1, timer value 1.5, linearXPIncrement 0.2 and Score 500
        // give 10 × 1 × 1.5 × 1.1 = 16.5 units per second.
        return speed * AlleyDataHolder.CurrentLaneNumSpeedFactor * AlleyDataHolder.instance.speedTimer.CurrentValue * (1 + (AlleyDataHolder.instance.linearXPIncrement * scoreKeeper.instance.Score / 1000));
    }

    private void updatePositions()
    {
        moveItemsInList(toMove, currentSpeed);
        moveItemsInList(toMoveSlowly, currentSlowSpeed);
    }

    private void updateTrackedDistances()
    {
        // Every tracking mover adds to its own trackedDistance. The shared offsets advance only in
        // the mid-lane mover, so they grow once per frame rather than once per lane.
        if (doTrack) trackedDistance += currentSpeed * Time.deltaTime;

        if (AlleyDataHolder.laneExists(transform.parent.gameObject) && AlleyDataHolder.isMidLane(transform.parent.gameObject))
        {
            offset += currentSpeed * Time.deltaTime;
            offsetSlow += currentSlowSpeed * Time.deltaTime;

            if (doTrack) offsetTrashold += currentSpeed * Time.deltaTime;
        }
    }

    

    //effectively does the obstacle movement
	private void moveItemsInList(List<GameObject> itemList, float speed){

		foreach (GameObject item in itemList) 
		{
			if (item != null) 
			{
				// Each frame moves the item by speed × deltaTime toward negative x. Entries that
				// are null or destroyed are skipped.
				item.transform.localPosition += new Vector3 (-speed *Time.deltaTime,0,0);

			}

		}

	}

    //TRIGGERED BY SCRIPTS
	public void ResetDataOnFirstPlayer(){

		// The shared offsets are zeroed only for the first player or in the skin showcase scene;
		// other players carry on from the current values.
		if ( this.player.GetComponent<playIntroAnimation> ().IsFirstPlayer || Application.loadedLevelName.Equals(LevelNames.skinShowOff.ToString())) {
			offset = 0;
			offsetSlow = 0;
			offsetTrashold = 0;
				
		}
	}



    //TRIGGERED BY UNITY
    public void OnEnable()
    {
        trackedDistance = 0;
        doTrack = false;
    }

    public void Awake()
    {
        // The equipped skin scales both base speeds in each Awake, so the Inspector values are the
        // unscaled base.
        this.baseSlowSpeed *= skinDataHolder.Equipped.speedIncreaseFactor;
        this.baseSpeed *= skinDataHolder.Equipped.speedIncreaseFactor;

        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, BaseLaneDestruction);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.bgSectionDestruction, BgSectionDestruction);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, startTrackingDistance);
    }

    public void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, BaseLaneDestruction);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.bgSectionDestruction, BgSectionDestruction);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, startTrackingDistance);
    }

    public void BaseLaneDestruction(System.Object o, eventArgExtend e)
    {
        GameObject section = (e as GOEventArg).gameObjectArg;
        // Removes the destroyed section so the per-frame loop stops moving it.
        if (toMove.Contains(section)) toMove.Remove(section);
    }

    public void BgSectionDestruction(System.Object o, eventArgExtend e)
    {
        GameObject section = (e as GOEventArg).gameObjectArg;
        if (toMoveSlowly.Contains(section)) toMoveSlowly.Remove(section);
    }

    private void startTrackingDistance(System.Object o, eventArgExtend e)
    {
        introOverEventData trueE = e as introOverEventData;
        if (trueE.Id.Equals(this.player.gameObject.GetInstanceID()))
        {
            doTrack = true;
        }
    }

    public void OnDisable()
    {
        trackEventArg arg = new trackEventArg();
        arg.trackType = trackKeeper.trackedEventType.roadWalked;
        arg.amount = trackedDistance;
        // The broadcast comes before the lists are cleared; OnEnable then zeroes the counter for
        // the next run.
        eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.trackedEventHappened, arg);

        toMove.Clear();
        toMoveSlowly.Clear();
    }
}
