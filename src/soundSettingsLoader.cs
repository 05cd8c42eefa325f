using UnityEngine;

/// <summary>
/// This class is needed to load from memory the database of sound preferences you saved
/// if the volume are not provided, it gives the default values
/// </summary>
public class SoundSettingsLoader : MonoBehaviour {

   
	public void Start(){
		//retrieve data from storage
		soundOptions s = ExtendPermanent.load<soundOptions>(Permanent.soundOptions);
		if (s == null) {
			s = new soundOptions ();
		}
		AudioMixerWrapper.updateFXVolume (s.effectsVolume);
		AudioMixerWrapper.updateMusicVolume (s.musicVolume);
	}

	public void OnDestroy(){
		soundOptions s = new soundOptions();
		s.effectsVolume = AudioMixerWrapper.getAudioParam (AudioParams.FXVolume);
		s.musicVolume = AudioMixerWrapper.getAudioParam (AudioParams.musicVolume);
		//save data
		ExtendPermanent.save (Permanent.soundOptions, s);
	}

}
