/*
 * Switches a row's day and night particle emission each frame from the shared day cycle and plays
 * the intro effect on request; both follow the master particle switch.
 */
using UnityEngine;

public class rowParticleEffectManager : MonoBehaviour {
		
	[SerializeField] private ParticleSystem introPartSys;
	[SerializeField] private ParticleSystem outroPartSys;

    [SerializeField] private ParticleSystem dayPartSys;
    [SerializeField] private ParticleSystem nightPartSys;

    public void Update(){
        setDayNightParticles();
    }

    private void setDayNightParticles()
    {
        // At most one of the two emits at a time, and neither emits when particles are off.
        dayPartSys.enableEmission = SkyGeneralManager.isDay && ParticleSwitch.MasterParticleSwitch;
        nightPartSys.enableEmission = !SkyGeneralManager.isDay && ParticleSwitch.MasterParticleSwitch;
    }

    public void executeIntroEffect(){

		if (ParticleSwitch.MasterParticleSwitch) {
			introPartSys.Play ();
		}
	}

	public void executeOutroEffect(){
		//currently no outro 
	}
}
