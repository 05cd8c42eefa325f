using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Serialization;

public class AudioMixerWrapper : MonoBehaviour
{
    [SerializeField]
    [FormerlySerializedAs("mixer")] private AudioMixer mixer;
    //the relative minimum and maximum values of the mixer parameter
    private const float minVal = -80f;
    private const float maxVal = +100f;

    public static AudioMixerWrapper instance;

    //virtual mixer volume, since we cannot read the usable one in the mixer
    float virtualFXVol;
    float virtualSoundVol;

    private void Awake()
    {
        instance = this;
    }
    public static void updateFXVolume( float value)
    {        
        instance.mixer.SetFloat(AudioParams.FXVolume.ToString(), value * maxVal + minVal); //+minimo, *massimo sono hardcoded nel music mixer...
        instance.virtualFXVol = value;
    }

    public static void updateMusicVolume(float value)
    {        
        instance.mixer.SetFloat(AudioParams.musicVolume.ToString(), value * maxVal +minVal);
        instance.virtualSoundVol = value;
    }

    public static float getAudioParam(AudioParams toGet)
    {
        switch (toGet)
        {
            case AudioParams.musicVolume:
                return instance.virtualSoundVol;
            case AudioParams.FXVolume:
                return instance.virtualFXVol;
        }
        Debug.LogError("unrecognized volume request");
        return -1;        
    }    
}
