/*
 * Decides where a new lane goes and whether existing lane positions need renumbering, working on
 * the position list from AlleyDataHolder. Before each add it runs a balance check. It then places
 * the new lane just beyond the end of the span nearest the middle, takes the object from the pool
 * and registers it. evaluateBalance also runs after each lane removal that leaves lanes in play.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class BalanceChecker : MonoBehaviour {
	public bool debug;
	public static BalanceChecker instance;
	[SerializeField]
	public bool debugImmunity;
	public bool debugNoNewLanesImmunity = true;

	public void Awake() {
		BalanceChecker.instance = this;
	}



	public void AddNewLane() {
		if (!AlleyDataHolder.hasLanes) {
			Debug.LogError("tentativo di aggiunta lane a game perso, mossa illegale");
			return;
		}
		else if (!AlleyDataHolder.isFull && debugNoNewLanesImmunity==false) {
			executeAddLane();
		}

	}



	public void executeAddLane() {
		evaluateBalance();
		int newIndex;
		if (AlleyDataHolder.hasLanes) {
			int minIndex, maxIndex;
			findMinMaxIndex(AlleyDataHolder.getIndexedLaneList(), out minIndex, out maxIndex);
			// For {-1,0,1} the tie goes to the max side, giving 2; the next add on {-1,0,1,2}
			// gives -2.
			if (Mathf.Abs(minIndex) < Mathf.Abs(maxIndex)) {
				newIndex = minIndex - 1;
			}
			else {
				newIndex = maxIndex + 1;
			}
		}
		else {
			newIndex = 0;
		}


		GameObject toAllocate = PoolManager.instance.Allocate(Pool.rowPrefab);

		toAllocate.transform.parent = transform;
		LaneAnimator lanAnim = toAllocate.GetComponent<LaneAnimator>();
		lanAnim.initialPos = newIndex;
		// The lane is registered at its new index right after its animator is set to entry.
		lanAnim.status = LaneAnimator.rowStatus.entry;

		AlleyDataHolder.addALane(toAllocate, newIndex);


	}

	void Update() {

	}

	public void evaluateBalance() {
		bool rebalanceNecessary = false;
		List<int> intendedPositions = AlleyDataHolder.getIndexedLaneList();
		// With 0 present, offsets 1 to 3 are checked; one offset whose + and - sides differ is
		// allowed, a second forces a rebalance. For {0,2}, offset 2 is the allowed one, but the
		// span check gives 2+1-0=3 against 2 lanes, so it rebalances.
		if (intendedPositions.Contains(0)) {
			bool midAlreadyEncountered = false;
			int i = 1;
			while(i<4){
				if (intendedPositions.Contains(i) != intendedPositions.Contains(i * -1)) {
					if (!midAlreadyEncountered) {
						midAlreadyEncountered = true;
					}
					else {
						rebalanceNecessary=true;
						break;
					}
				}
				i++;
			}

			int minIndex, maxIndex;
			findMinMaxIndex(intendedPositions, out minIndex, out maxIndex);
			if (maxIndex + 1 - minIndex != AlleyDataHolder.currentLanes)
				rebalanceNecessary = true;
		}
		else {
			rebalanceNecessary = true;
		}

		if (rebalanceNecessary) {
			AlleyDataHolder.rebalance();
		}
	}

	void findMinMaxIndex(List<int> laneIndexes, out int minIndex, out int maxIndex) {
		// The sentinels remain if the list is empty; positions must lie within -1000..1000.
		minIndex = 1000;
		maxIndex = -1000;

		foreach (int pos in laneIndexes) {
			minIndex = minIndex >= pos ? pos : minIndex;
			maxIndex = maxIndex <= pos ? pos : maxIndex;
		}
	}
    public void setDebugImmunity(bool value) {
        debugImmunity = value;
    }
}
