/*
 * Holds the player's lifecycle state (pregame, intro, run, jump, die) and relays attack and armor
 * actions to the helpers on the loaded skin model. The menu's start and continue events move it to
 * intro. The intro-over event carrying this GameObject's ID moves it to run, and elimination of
 * its own lane disables the hit box and sets die. Each frame it toggles between run and jump by
 * following JumpExecutor's static isJumping flag. loadModel must run before the action methods,
 * because it finds the helper components they call.
 */
using UnityEngine;

[RequireComponent(typeof(playIntroAnimation))]
public class PlayerManager : MonoBehaviour{
	
	public enum status {pregame,intro,run,jump,die}
	
	public GameObject laneRoot;
	private GameObject skinModel;

	public Collider hitBox;

	[SerializeField] private PlayerManager.status state;
    public System.Object skinSpecificData;

    //////MODEL LOCAL COORDINATES
    public Vector3 skinLocalPos;
    public Vector3 skinLocalRot;
    public Vector3 skinLocalScale;

    ///
    
	private PlayerAudioManager audioManager;
	private playerParticleManager particleManager;
	private playerLocalAnimManager animManager;
	
	private int objectID;
	public  status State {get{return state;}}

    public void Awake()
    {
        // Cached in Awake; an intro-over event carrying this ID means this player's intro has
        // finished.
        objectID = this.gameObject.GetInstanceID();
    }

    // Use this for initialization
    void Start()
	{
		
		eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.eliminateLane, onEliminateLane);
		eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameStart, onGameStart);
		eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameContinue, onGameStart);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, onPlayIntroOver);
		
	}

	void onEliminateLane(System.Object o, eventArgExtend e){
		GameObject eliminatedLane = (e as GOEventArg).gameObjectArg;
		if (this.IsSameLane (eliminatedLane)) {
			// The hit box is turned off so the player no longer collides once it is dying.
			this.hitBox.enabled = false;
			this.state = status.die;
		}
	}
	void onGameStart(System.Object o, eventArgExtend e){
		this.state = status.intro;
	}

    void onPlayIntroOver(System.Object o, eventArgExtend e)
    {
        introOverEventData arg = e as introOverEventData;
        if (arg.Id.Equals(this.objectID))
        {
            this.state = status.run;
        }
            
    }

    public void OnEnable()
    {
        // The equipped skin sets the player up on every enable, before the state is reset below.
        skinDataHolder.Equipped.setupPlayer(this);

        this.hitBox.enabled = true;
        // The first player waits in pregame for the menu's start event; any other player begins
        // its intro at once.
        if (this.GetComponent<playIntroAnimation>().IsFirstPlayer)
        {
            this.state = status.pregame;
        }
        else
        {
            this.state = status.intro;
        }
    }

    // Update is called once per frame
    public void Update()
	{
		// Only run and jump follow the flag; pregame, intro and die are left unchanged.
		if (this.state == status.run && JumpExecutor.isJumping)
            this.state = status.jump;
		if(this.state == status.jump && !JumpExecutor.isJumping)
			this.state = status.run;

    }

	public void OnDestroy()
	{
		eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.eliminateLane, onEliminateLane);
		eventHandlerManager.RemoveListener (eventChannels.menu, menuChannelEvents.gameStart, onGameStart);
		eventHandlerManager.RemoveListener (eventChannels.menu, menuChannelEvents.gameContinue, onGameStart);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, onPlayIntroOver);
    }

    public void loadModel(System.Object modelToLoad)
    {
        // The previous model is only deactivated, not destroyed.
        if (skinModel != null) skinModel.SetActive(false);
        skinModel = Instantiate(modelToLoad as Object) as GameObject;

        // Parented under the hit box so the model follows it; its local pose comes from the
        // skinLocal fields.
        skinModel.transform.parent = this.hitBox.transform;

        skinModel.transform.localPosition = this.skinLocalPos;
        skinModel.transform.localRotation = Quaternion.Euler(this.skinLocalRot);
        skinModel.transform.localScale = this.skinLocalScale;

        //inizializza i vari componenti che vanno resettati ad ogni modello, se per caso il player se lo puÃ² permettere (non Ã¨ ancora impostato il custom dei modelli visto che Ã¨ unlockable piÃ¹ avanti)
        this.animManager = this.GetComponentInChildren<playerLocalAnimManager>();
        this.particleManager = this.GetComponentInChildren<playerParticleManager>();
        this.audioManager = this.GetComponentInChildren<PlayerAudioManager>();
    }

	public void loadShieldModel(System.Object shieldModel){
		this.animManager.reloadArmor ();
	}
	public void detonateShield(){
		this.animManager.looseArmor ();
	}

	public void toggleLightedEffect(){
		this.animManager.lightMode ();
	}

    public bool IsSameLane(GameObject laneToCheck){
        // Two lanes match only when they are the same GameObject, compared by instance ID.
        return laneToCheck.GetInstanceID().Equals(this.laneRoot.GetInstanceID()); 
	}
	public void MakeAttack (){
		// All three helpers must already have been found by loadModel.
		this.animManager.makeAttack ();
		this.particleManager.makeAttack ();
		this.audioManager.makeAttack ();
	}
}
