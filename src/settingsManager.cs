/*
 * Links the settings sliders and toggles to mixer volumes through AudioMixerWrapper. On enable,
 * each assigned control is set from the current mixer values and unassigned ones are skipped.
 * Sliders pass their value straight through, while toggles set a channel to its standard volume or
 * to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class settingsManager : MonoBehaviour {

	[SerializeField]
	private Slider effectsSlider;
	[SerializeField]
	private Slider musicSlider;
	[SerializeField]
	private Toggle effectsToggle;
	[SerializeField]
	private Toggle musicToggle;



	public float standardFXVolume;
	public float standardMusicVolume;
	public void OnEnable(){
		float fx = AudioMixerWrapper.getAudioParam (AudioParams.FXVolume);
		float music = AudioMixerWrapper.getAudioParam (AudioParams.musicVolume);

        if (effectsSlider != null)
        {
            effectsSlider.value = fx;
        }
        if (musicSlider != null)
        {
            musicSlider.value = music;
        }
        if (effectsToggle != null)
        {
            // Volumes at or below 0.001 show as muted.
            effectsToggle.isOn = (fx > .001f);
        }
		if (musicToggle != null) {
			musicToggle.isOn = (music > .001f);
		}
		// setting isOn fires the toggle callbacks, which put the standard volume back: keep the read ones
		AudioMixerWrapper.updateFXVolume (fx);
		AudioMixerWrapper.updateMusicVolume (music);
	}

	public void updateFXVolume(float value){
		AudioMixerWrapper.updateFXVolume(value);
	}

	public void updateMusicVolume (float value){
		AudioMixerWrapper.updateMusicVolume(value);
	}

	public void toggleFXVolume (bool value){
		// Turning a channel back on restores the fixed standard volume, not the last slider value.
		AudioMixerWrapper.updateFXVolume (value ? standardFXVolume : 0);
	}

	public void toggleMusicVolume(bool value){
		AudioMixerWrapper.updateMusicVolume (value ? standardMusicVolume : 0);
	}
}
