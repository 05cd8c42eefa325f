/*
 * Drives the skin model's animators, sword visibility, ice and rock particles and a pulsing
 * material colour from the parent PlayerManager's state and JumpExecutor's phase. Each frame it
 * picks which sword object is active from the animator states. It then forwards intro, run, jump
 * and die transitions to both animators as triggers and bools. While a star power-up flag is set,
 * it blends the renderer's two material colours back and forth, and fades them back afterwards.
 * The attack, armor and light-mode methods are called by PlayerManager.
 */
using UnityEngine;

public class playerLocalAnimManager : MonoBehaviour {
	PlayerManager pm;
	JumpExecutor je;

    //###############################################PLAYER COMPONENTS
    [SerializeField]
    private SkinnedMeshRenderer all_PlayerRenderer;
    [SerializeField]
    private Animator all_animController;
  public  Animator all_sciarpaAnimController;

    [SerializeField]
	private GameObject all_spadaInMano,all_spadaSuSpalla,ArmorElement;
	[SerializeField]
    private GameObject RockConstantParticle;
    [SerializeField]
    private GameObject RockParticle;

    [SerializeField]
    private GameObject iceParticle01;
    [SerializeField]
    private GameObject iceParticle02;
    [SerializeField]
    private int iceEmission;

    //####################################################FINE COMPONENTS


    //#########################################LEVEL 6 COMPONENTS################################
    [SerializeField]
    Color LVL6PlayerMatSColorNormal;
    [SerializeField]
    Color LVL6PlayerMatSColorLighted;

    [SerializeField]
    Color LVL6PlayerMatHColorNormal;
    [SerializeField]
    Color LVL6PlayerMatHColorLighted;

	
    /// <summary>
    /// A local flag, separate from JumpExecutor.isJumping: set on the first jump frame and cleared
    /// once the animator is back in Run.
    /// </summary>
    [SerializeField]bool isJumping = false;
	public bool lightingEffect;
	[SerializeField]private float lightFadeSpeed;
	/// <summary>
	/// Blend factor between the normal and lighted colours, driven up and down in Update.
	/// </summary>
	float LightCotuner;
	bool isLumAscending = false;
    //##########################################FINE LEVEL 6 COMPONENTS###########################
	
    // COMPONENTI ICE SKIN
    ParticleSystem icePart1;
    ParticleSystem icePart2;


	// Use this for initialization
	void Start () {
        all_spadaSuSpalla.SetActive(true);
        all_spadaInMano.SetActive(false);

        // Looked up in the parents; Update skips all state-driven animation while pm is null.
        pm = this.GetComponentInParent<PlayerManager>();
		je = this.GetComponentInParent<JumpExecutor> ();

		isJumping = false;

		this.LightCotuner = 0;
		this.lightingEffect = false;


        // Outside the store scene the ice ParticleSystems are cached and the constant rock
        // particle is shown. In the store the particle objects are switched off and icePart1 stays
        // null, so the emission code later skips.
        if (!Application.loadedLevelName.Equals(LevelNames.storeScene.ToString()))
        {
            if (this.iceParticle01 != null)
            {
                this.icePart1 = iceParticle01.GetComponent<ParticleSystem>();
                this.icePart2 = iceParticle02.GetComponent<ParticleSystem>();
            }
            if (this.RockConstantParticle != null)
            {
                this.RockConstantParticle.SetActive(true);
            }
        }
        else
        {
            // IMPOSTA I BLOCCHI DI GHIACCIO INATTIVI AL MASSIMO NELLO STORE
            // (FORSE NON SERVE PERCHé QUANDO ENTRI VIENE RIATTIVATO IL PLAYER)
            if (this.iceParticle01 != null)
            {
                this.iceParticle01.SetActive(false);
                this.iceParticle02.SetActive(false);
            }
            if (this.RockParticle != null)
            {
                this.RockParticle.SetActive(false);
            }
        }

  

      
    }

  
	// Update is called once per frame
	void Update () {
        AnimatorStateInfo currentState;
        // Layer 1: the sword is in hand while the attack state plays and on the shoulder
        // otherwise.
        currentState = all_animController.GetCurrentAnimatorStateInfo(1);
        if (currentState.IsName("attack_temp"))
        {
            all_spadaSuSpalla.SetActive(false);
            all_spadaInMano.SetActive(true);
        }
        else
        {
            all_spadaSuSpalla.SetActive(true);
            all_spadaInMano.SetActive(false);
        }

        AnimatorStateInfo currentState2;
        currentState2 = all_animController.GetCurrentAnimatorStateInfo(0);
        // Checked after layer 1, so the presentation states on layer 0 override it and keep the
        // sword in hand.
        if (currentState2.IsName("presentation") || all_animController.GetCurrentAnimatorStateInfo(0).IsName("presentation_loop"))
        {
            all_spadaSuSpalla.SetActive(false);
            all_spadaInMano.SetActive(true);
        }
      

      
        if(this.pm != null)updateAnimation();

        //for mario star powerup
		if(skinData.profileData.isMarioStarActive){
			// Ping-pongs LightCotuner: it rises to at least 1, then falls below 0, then rises
			// again. Example: with lightFadeSpeed 2 it moves 2 per second, so a full cycle lasts
			// about one second. Color.Lerp clamps the small overshoots.
			if(isLumAscending){
			this.LightCotuner += Time.deltaTime * this.lightFadeSpeed;
				if(this.LightCotuner >= 1)
					isLumAscending = false;
			}
			else{
				this.LightCotuner -= Time.deltaTime * this.lightFadeSpeed;
				if(this.LightCotuner < 0 )
					isLumAscending = true;
			}
			
			this.all_PlayerRenderer.material.SetColor("_SColor",Color.Lerp(LVL6PlayerMatSColorNormal,LVL6PlayerMatSColorLighted,LightCotuner));
			this.all_PlayerRenderer.material.SetColor("_HColor",Color.Lerp(LVL6PlayerMatHColorNormal,LVL6PlayerMatHColorLighted,LightCotuner));
		}
		else if(this.LightCotuner > 0){
			this.LightCotuner -= Time.deltaTime * this.lightFadeSpeed;
			this.all_PlayerRenderer.material.SetColor("_SColor",Color.Lerp(LVL6PlayerMatSColorNormal,LVL6PlayerMatSColorLighted,LightCotuner));
			
			this.all_PlayerRenderer.material.SetColor("_HColor",Color.Lerp(LVL6PlayerMatHColorNormal,LVL6PlayerMatHColorLighted,LightCotuner));
		}

    }

  
	
	public void makeAttack(){
		this.all_animController.SetTrigger ("attacking");
	}

    public void showSwordInHand()
    {
        this.all_spadaSuSpalla.SetActive(false);
        this.all_spadaInMano.SetActive(true);
    }

    public void RunEnd()
    {
        this.all_sciarpaAnimController.SetTrigger("runAgain");
    }

    //Updater AUXILIARY FUNCTIONS
    void updateAnimation(){
		
		switch(this.pm.State){
			
		case PlayerManager.status.pregame: //Idle? credo che non ci sia un idle.
				
                break;
			
		case PlayerManager.status.intro: 
 
                // The start triggers fire only while the body animator sits in waitForStart, so
                // they stop once it leaves that state.
                if(this.all_animController.GetCurrentAnimatorStateInfo(0).IsName("waitForStart")) {

					this.all_animController.SetTrigger("startRun");
					this.all_sciarpaAnimController.SetTrigger("startRun");
                }
				
                break;
			
		case PlayerManager.status.run:

                if ( this.all_animController.GetCurrentAnimatorStateInfo(0).IsName("Run")){
				    this.isJumping = false;
			    }

                // spegni le particelle del ghiaccio
                if (this.icePart1 != null)
                {
                    // Ice particles stop emitting while running.
                    this.icePart1.emissionRate = 0;
                    this.icePart2.emissionRate = 0;
                }

                break;
			
		case PlayerManager.status.jump:
				
    			// The first jump frame sets jumping to true on both animators. Later frames clear
    			// it once JumpExecutor enters ending, so the landing animation starts during the
    			// descent.
    			if (this.isJumping){
				    if(je.state == JumpExecutor.jumpState.ending){
					    this.all_animController.SetBool("jumping",false);
					    this.all_sciarpaAnimController.SetBool("jumping",false);

                    }
			    }
			else{
				this.all_animController.SetBool("jumping",true);
				this.all_sciarpaAnimController.SetBool("jumping",true);
				this.isJumping = true;


                // attiva le particelle dei blocchi di ghiaccio
                if (this.icePart1 != null)
                {
                    this.icePart1.emissionRate = this.iceEmission;
                    this.icePart2.emissionRate = this.iceEmission;
                }
			}
                break;

         
        case PlayerManager.status.die:
                     // Fired on every frame while the state stays die.
                     this.all_animController.SetTrigger("dieing");
                     this.all_sciarpaAnimController.SetTrigger("dieing");
                      
                break;
                
			}
       
    }
    public void reloadArmor(){
		this.ArmorElement.SetActive (true);
        if (this.RockConstantParticle != null)
        {
            this.RockConstantParticle.SetActive(true);
        }
		this.RockParticle.SetActive(false);
	}

	public void looseArmor(){
		this.ArmorElement.SetActive (false);
        if (this.RockConstantParticle != null)
        {
            this.RockConstantParticle.SetActive(false);
        }
        // The rock burst is shown only outside the store scene.
        if (!Application.loadedLevelName.Equals(LevelNames.storeScene.ToString()))
        {
            this.RockParticle.SetActive(true);
        }
    }

	public void lightMode(){
		Debug.Log ("LightMode");
		if(!this.lightingEffect){
			this.lightingEffect = true;
		}
		else{
			this.lightingEffect = false;
		}
			
		
	}
		

}
