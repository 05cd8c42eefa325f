/*
 * Drives obstacle spawning during a run by walking a list of pattern contexts, picking
 * weighted-random patterns from the current one and stepping through each pattern's columns on a
 * timer. Awake stores the static instance and hooks menu and in-game events. A game start or
 * continue launches the generation coroutine, and game over stops it. Each tick broadcasts
 * spawnObstacles while static accessors expose the current pattern and column. Loading a context
 * rebuilds the pattern dictionaries and replaces the shared speed timer, and lane-elimination
 * events record the counter that gates warp spawns.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class ObstacleDataHolder : MonoBehaviour {
	/// <summary>
	/// Enumerator over contextList created in Awake; checkAndSkipTutorial and getNextContext
	/// advance it, and it is never rewound here.
	/// </summary>
	public IEnumerator contextIterator;
	public ObstaclePatternContext context;
	/// <summary>
	/// Set in Awake; every static member reads through it, so they need Awake to have run.
	/// </summary>
	public static ObstacleDataHolder instance;
	public static string currentContextName{
		get{
			return instance.context.NOME;
		}
	}
	
	public List<ObstaclePatternContext> contextList = new List<ObstaclePatternContext>();
	public List<patternIdPatternDataCouple> patternIdPatternDataList = new List<patternIdPatternDataCouple>();
	/// <summary>
	/// Both dictionaries are rebuilt from patternIdPatternDataList whenever a context loads; a
	/// duplicate patternId in that list makes Dictionary.Add throw.
	/// </summary>
	public Dictionary<ObstaclePatterns, ObstaclePatternSegment> patternIdPatternDataDict= new Dictionary<ObstaclePatterns, ObstaclePatternSegment>();
	/// <summary>
	/// Weights fed to the randomizer, recomputed before every pick as base probability times the
	/// curve's current value, then passed through the equipped skin's modifier.
	/// </summary>
	public Dictionary<ObstaclePatterns, float> patternProbabilityDict= new Dictionary<ObstaclePatterns, float>();
	
	private ObstaclePatterns currentPattern;
	private int currentIndexInPattern;
	/// <summary>
	/// Patterns picked since the current context was loaded; compared with ContextLenght to decide
	/// when to move on.
	/// </summary>
	private int currentPatternTimesUsed;
	
	/// <summary>
	/// Value of globalPatternCounter at the last eliminateLane event, used by
	/// isWarpSpawnAuthorized.
	/// </summary>
	private int lastDeathGlobalPatternCounter;
	/// <summary>
	/// Counts every pattern picked across all contexts; nothing here resets it.
	/// </summary>
	[SerializeField]
	private int globalPatternCounter;
	
	private void loadPatternData(){
		patternIdPatternDataDict.Clear();
		patternProbabilityDict.Clear();
		// The pattern list comes from context.CloneList(), and the dictionaries and refresh loops
		// all work on that list.
		this.patternIdPatternDataList= this.context.CloneList();
		
		float distance=0;


		foreach (patternIdPatternDataCouple couple in patternIdPatternDataList)
		{
			patternIdPatternDataDict.Add(couple.patternId, couple.Pattern);
			patternProbabilityDict.Add(couple.patternId, couple.probability);

			// distance sums the column counts, e.g. three 7-column patterns give 21.
			distance+= couple.Pattern.cols;

		}

			context.speedTimer.Reset();
			// The bonus is read from the timer AlleyDataHolder still holds before the assignment
			// below replaces it, so an active bonus carries over to the new context's timer.
			context.speedTimer.activateBonus(AlleyDataHolder.instance.speedTimer.getBonusIfActive());
		// With 21 columns and the default 0.5 and 2 intervals, TimeToMax is 21 * 1.25 = 26.25.
		context.speedTimer.TimeToMax=distance*((minObstacleInterval+maxObstacleInterval)/2);


		AlleyDataHolder.instance.speedTimer=context.speedTimer;

		// Factors are reset and weights rebuilt before the skin modifier is applied to them.
		initializeObstacleDistribution ();
		applyObstacleModifiers ();

	}
	
	public static ObstaclePatterns currentPatternName{
		get{
			return instance.currentPattern;
		}
	}
	
	public static int CurrentIndexInPattern{
		get{
			return instance.currentIndexInPattern;
		}
	}
	
	/// <summary>
	/// Prefix for the coroutine key; the instance ID suffix keeps keys distinct per object, and
	/// start and stop must build the same key.
	/// </summary>
	private string obstGenName="og1";
	public float minObstacleInterval=0.5f;
	public float maxObstacleInterval=2;
	
	[SerializeField]
	private float fireBombDuration=5f;
	
	protected void Awake(){
		instance=this;
		this.contextIterator=this.contextList.GetEnumerator();
		this.checkAndSkipTutorial();



		eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameStart, onStartPlaying);
		eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameContinue, onStartPlaying);

		eventHandlerManager.AddListener (eventChannels.inGame, inGameChannelEvents.eliminateLane, onPlayerDeath);


		eventHandlerManager.AddListener (eventChannels.inGame, inGameChannelEvents.gameOver, onStopPlaying);

		

	}
	
	public void OnDestroy()
	{
		eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameStart, onStartPlaying);
		eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameContinue, onStartPlaying);
		eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.eliminateLane, onPlayerDeath);
		eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.gameOver, onStopPlaying);

	}
	



	protected virtual void onStartPlaying(object o, eventArgExtend e)
	{
		// Firebomb static state is reset with this component's duration before generation starts.
		fireBombSignalOnPick.ResetPregame(this.fireBombDuration);

		UniqueCoroutine.UCoroutine(this, obstacleGeneration(), obstGenName+this.gameObject.GetInstanceID());

	}



	protected virtual	void onPlayerDeath(object o, eventArgExtend e){
		// Warp spawns must wait more than warpDelay patterns past this recorded value.
		lastDeathGlobalPatternCounter=globalPatternCounter;
		
	}

	protected virtual void onStopPlaying(object o, eventArgExtend e)
	{

			UniqueCoroutine.StopUCoroutine(obstGenName+this.gameObject.GetInstanceID ());

		

	}

	private IEnumerator obstacleGeneration(){
		// The first context and pattern are loaded inside the coroutine, so loading happens at
		// game start rather than in Awake.
		getNextContext();
		getNewRandomPattern();


		yield return new WaitForEndOfFrame();


				while(true){
					// Each cycle is a random wait, a hold while isWaiting is true, the
					// spawnObstacles broadcast, then one frame before updateObstacle advances the
					// column.
					yield return new WaitForSeconds(getTimeToWait());

					while(isWaiting())
						yield return new WaitForEndOfFrame();
					
					eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.spawnObstacles, new eventArgExtend());
					yield return new WaitForEndOfFrame();
					updateObstacle();
					
					
				}
	}
	
	public static BidimensionalArray_ObstaclePosEnum.posEnumPoolCouple GetNextObstacleInPattern(int rowIndex){
		
		// Rows are addressed with an offset of 3: with the default 7 rows, rowIndex -3..3 maps to
		// rows 0..6, and the column is the current index in the pattern.
		return instance.patternIdPatternDataDict[instance.currentPattern].dataEnum.rows[rowIndex +3].row [instance.currentIndexInPattern];
	}
	
	
	public static bool isWarpSpawnAuthorized()
	{
		// Needs strictly more than warpDelay patterns since the last death and fewer lanes than
		// laneTarget; e.g. last death at 4 with warpDelay 3 first allows it at counter 8.
		return instance.lastDeathGlobalPatternCounter + instance.context.warpDelay < instance.globalPatternCounter &&
			instance.context.laneTarget>AlleyDataHolder.currentLanes;
	}
	
	
	protected virtual float getTimeToWait(){
		// The upper bound stays at least 0.05 above the minimum, so when maxObstacleInterval is
		// not above minObstacleInterval the wait falls in [min, min + 0.05]; defaults give 0.5 to
		// 2 seconds.
		return Random.Range(minObstacleInterval , Mathf.Max( minObstacleInterval + 0.05f, maxObstacleInterval) ) ;
	}

	/// <summary>
	/// Hook for subclasses to hold spawning; the base never waits.
	/// </summary>
	protected virtual bool isWaiting(){
		return false;
	}
	
	#region GENERATE DATA
	//get a new random pattern, from patternId Dictionary, and set back to 0 the current index
	private void getNewRandomPattern(){

		// Weights are refreshed from the curves before each pick.
		refreshObstacleDistribution ();

		currentPattern = IXTANIX_Randomizer.RandomChoiceFollowingDistribution(patternProbabilityDict);
		currentIndexInPattern=0;
		currentPatternTimesUsed++;
		
		globalPatternCounter++;
	}
	
	//Increase the index of the current pattern in list
	//	if the list is over, get the next context and get a new random pattern.
	private void updateObstacle(){
		currentIndexInPattern++;
		// A pattern ends when the index reaches the length of row 0, e.g. after the seventh spawn
		// of a 7-column pattern; a used-up context is replaced first, so the new pattern comes
		// from the next context.
		if(isPatternOver()){
			if(isContextOver())
				this.getNextContext();
			getNewRandomPattern();
			
		}
	}

	private bool isPatternOver()
	{
		return patternIdPatternDataDict[currentPattern].dataEnum.rows[0].row.Length<=currentIndexInPattern;
	}

	//get next context from contextList, reset the obstacle dictionary
	private void getNextContext(){

		// When the iterator is exhausted, context is left as it is, so the last context is
		// reloaded and repeats.
		if(contextIterator.MoveNext())
			context = contextIterator.Current as ObstaclePatternContext;
		
		loadPatternData();
		// Reset after loading; getNewRandomPattern then raises it to 1 for the first pattern.
		currentPatternTimesUsed=0;

		
	}
	//see if the currect context has been used for the specified period of time
	private bool isContextOver()
	{
		// True once ContextLenght patterns have been picked: with ContextLenght 5, the fifth pick
		// makes 5 > 4.
		return currentPatternTimesUsed > context.ContextLenght-1;
	}
	
	#endregion GENERATE DATA

	//if the tutorial has ended, the first 3 contexts are useless
	private void checkAndSkipTutorial(){
		//if it's game-scene and the user/player is a high level player, skip first 3 context
		if(skinDataHolder.Equipped.id!=skinId.level1 && Application.loadedLevelName.Equals(LevelNames.gameScene.ToString()))
		{
			// Moves the enumerator past three contexts in Awake, before any context is loaded, so
			// the first getNextContext lands on the fourth.
			for(int i= 0;i<3;i++)
				contextIterator.MoveNext();
		}
	}
	
	protected virtual void applyObstacleModifiers(){
		// The dictionary returned by the equipped skin's modifier replaces the current one.
		this.patternProbabilityDict = skinDataHolder.Equipped.obstacleModifier (patternProbabilityDict);
	}
	
	protected virtual void refreshObstacleDistribution(){
		foreach( patternIdPatternDataCouple couple in this.patternIdPatternDataList){

			
			couple.probabilityFactor.refreshTime();
			// refreshTime is called before CurrentValue is read.
			this.patternProbabilityDict[couple.patternId]=couple.probability*couple.probabilityFactor.CurrentValue;
		}
		applyObstacleModifiers ();
	}
	
	protected virtual void resetObstacleDistribution(){

		foreach( patternIdPatternDataCouple couple in this.patternIdPatternDataList){
			
			
			couple.probabilityFactor.Reset();
		}
		
	}
	
	protected virtual void initializeObstacleDistribution(){
		resetObstacleDistribution ();


		foreach( patternIdPatternDataCouple couple in this.patternIdPatternDataList){
			
			// Sets or adds each weight from the freshly reset curves.
			if(this.patternProbabilityDict.ContainsKey(couple.patternId)){
				this.patternProbabilityDict[couple.patternId]=couple.probability*couple.probabilityFactor.CurrentValue;
			}else{
				this.patternProbabilityDict.Add(couple.patternId ,couple.probability*couple.probabilityFactor.CurrentValue);
			}
		}
	}
}
