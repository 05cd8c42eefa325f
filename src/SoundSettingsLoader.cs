using UnityEngine;

/// <summary>
/// This class is needed to load from memory the database of sound preferences you saved
/// if the volume are not provided, it gives the default values
/// </summary>
public class SoundSettingsLoader : MonoBehaviour {

   
	public void Start(){
		//retrieve data from storage
		soundOptions options = ExtendPermanent.load<soundOptions>(Permanent.soundOptions);
		if (options == null) {
			options = new soundOptions ();
		}
		AudioMixerWrapper.updateFXVolume (options.effectsVolume);
		AudioMixerWrapper.updateMusicVolume (options.musicVolume);
	}

	public void OnDestroy(){
		soundOptions options = new soundOptions();
		options.effectsVolume = AudioMixerWrapper.getAudioParam (AudioParams.FXVolume);
		options.musicVolume = AudioMixerWrapper.getAudioParam (AudioParams.musicVolume);
		//save data
		ExtendPermanent.save (Permanent.soundOptions, options);
	}

}
