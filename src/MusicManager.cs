/*
 * Plays background music and effects through the AudioSources on one object, reachable through a
 * static instance. Speaker 0 carries the loading, menu, intro and first game clips. Speakers 1–6
 * carry the layered game tracks and are shared with the recap effects. Game start plays the intro,
 * and a coroutine keyed by this object's id loads game1 once the intro's length has passed. Game
 * over stops that coroutine and returns to looping menu music, and volume changes go through
 * FadeTrack.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour {

    /// <summary>
    /// Each value maps to one clip in getClip and one speaker in getSpeakerNumber; several share a
    /// speaker, e.g. game5 and cumulativeSound both use speaker 4, so loading one replaces the
    /// other's clip.
    /// </summary>
    public enum clipNames
    {
        menu,
        gameIntro,
        game1,
        game2,
        game3,
        game4,
        game5,
        game6,
        game7,
        loadingScreen,
        cumulativeSound,
        levelUpSound,
        expOverSound
    }

    const string coroutineCode = "mmg";

    [SerializeField]
    AudioClip LoadingScreenClip;
    [SerializeField]
    AudioClip menuMusic;
    [SerializeField]
    AudioClip trackSoundsIntro;
	[SerializeField]
	AudioClip trackSounds1;
	[SerializeField]
	AudioClip trackSounds2;
	[SerializeField]
	AudioClip trackSounds3;
	[SerializeField]
	AudioClip trackSounds4;
	[SerializeField]
	AudioClip trackSounds5;
	[SerializeField]
	AudioClip trackSounds6;
	[SerializeField]
	AudioClip trackSounds7;
    [SerializeField]
    AudioClip cumulativeSound;
    [SerializeField]
    AudioClip levelUpSound;
    [SerializeField]
    AudioClip expOverSound;

    AudioSource[] speakers;
    /// <summary>
    /// Instance id of this GameObject as text; added to coroutineCode it keys the game coroutine,
    /// and with a speaker index added it keys that speaker's fade.
    /// </summary>
    string coroutineId;

    public static MusicManager instance;

    [SerializeField]
    float inGameFadeDuration = 1f;

    int lastLaneNumber = 1;

    // Use this for initialization
    public void Awake()
    {
        instance = this;
        InitializeSpeakers();
        initializeEventListeners();
        coroutineId = this.gameObject.GetInstanceID().ToString();
    }

    
    /// <summary>
    /// 0-> traccia mmg 1-> effetti 1...7-> casse canzone
    /// </summary>
    void InitializeSpeakers()
    {
        speakers = GetComponents<AudioSource>();
        // A different count is only logged and setup continues; a later access to a missing index
        // such as speakers[6] would throw IndexOutOfRangeException.
        if (speakers.Length != 7)
        {
            Debug.LogError("MusicManager necessita di 7 audioSource, qui ce ne sono "+speakers.Length);
        }
        setToLoadingScreenMusic();
    }

    
    void initializeEventListeners()
    {
        eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameStart, startGameMusic);
        eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameContinue, startGameMusic);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.gameOver, onGameOver);
    }

    public void OnLevelWasLoaded(int level)
    {
        
        // Only the scene whose name matches the gameScene enum name restarts the menu music and
        // fades speaker 0 over inGameFadeDuration.
        if (Application.loadedLevelName.Equals(LevelNames.gameScene.ToString()))
        {
            setToMenuMusic();
            FadeTrack(0, inGameFadeDuration, true);
        }
    }

    void startGameMusic(System.Object o, eventArgExtend e)
    {
        // Handles both new and continued games: the intro is faded in on speaker 0, and
        // ingameBehaviour runs under the key that onGameOver stops.
        lastLaneNumber = 1;
        speakers[0].clip = getClip(clipNames.gameIntro);
        FadeTrack(0, inGameFadeDuration, true);
        speakers[0].Play();
        UniqueCoroutine.UCoroutine(this, ingameBehaviour(), coroutineCode + coroutineId);
    }

    IEnumerator ingameBehaviour()
    {
        // Waits the intro's length in scaled time, then loads game1 on speaker 0 at full volume
        // and plays it.
        yield return new WaitForSeconds(getClip(clipNames.gameIntro).length);
        setClipAndVol(clipNames.game1);
        startSound(clipNames.game1);
    }

    void FadeTrack(int speakerValue, float fadeDuration, bool fadeIn)
    {
        // Each frame adds ±Time.deltaTime/fadeDuration while elapsed time is under fadeDuration;
        // e.g. 0.5 s at 50 fps adds 0.04 per frame. The delayed assignment then snaps the volume
        // to exactly 1 or 0, whatever the frame timing was.
        float startTime = Time.time;
        UniqueCoroutine.interruptibleDoUntil(
        this,
        () => { speakers[speakerValue].volume += ((fadeIn ? 1 : -1) * Time.deltaTime) / fadeDuration; },
        () => { return startTime+fadeDuration>Time.time; },
        coroutineCode+coroutineId+speakerValue.ToString()
        );
        UniqueCoroutine.executeAfterTime(this, () => speakers[speakerValue].volume = fadeIn ? 1 : 0, fadeDuration);
    }

    void onGameOver(System.Object o, eventArgExtend e)
    {
        // Only the game coroutine key is stopped; fade keys carry a speaker suffix and are not
        // matched here.
        UniqueCoroutine.StopUCoroutine(coroutineCode + coroutineId);
        setToMenuMusic();
    }
    
    
    AudioSource getSoundSource(clipNames name)
    {
        return speakers[getSpeakerNumber(name)];
    }

    int getSpeakerNumber(clipNames name)
    {
        switch (name)
        {
            case clipNames.menu:
                return 0;
            case clipNames.gameIntro:
                return 0;
            case clipNames.game1:
                return 0;
            case clipNames.game2:
                return 1;
            case clipNames.game3:
                return 2;
            case clipNames.game4:
                return 3;
            case clipNames.game5:
                return 4;
            case clipNames.game6:
                return 5;
            case clipNames.game7:
                return 6;
            case clipNames.loadingScreen:
                return 0;
            case clipNames.cumulativeSound:
                return 4;
            case clipNames.levelUpSound:
                return 5;
            case clipNames.expOverSound:
                return 6;
            default:
                Debug.LogError("clipName invalid!!!");
                return 0;
        }
    }


    AudioClip getClip(clipNames name)
    {
        switch (name)
        {
            case clipNames.menu:
                return menuMusic;
            case clipNames.gameIntro:
                return trackSoundsIntro;
            case clipNames.game1:
                return trackSounds1;
            case clipNames.game2:
                return trackSounds2;
            case clipNames.game3:
                return trackSounds3;
            case clipNames.game4:
                return trackSounds4;
            case clipNames.game5:
                return trackSounds5;
            case clipNames.game6:
                return trackSounds6;
            case clipNames.game7:
                return trackSounds7;
            case clipNames.loadingScreen:
                return LoadingScreenClip;
            case clipNames.expOverSound:
                return expOverSound ;
            case clipNames.cumulativeSound:
                return cumulativeSound ;
            case clipNames.levelUpSound:
                return levelUpSound;
            default:
                Debug.LogError("clipName invalid!!!");
                return menuMusic;
        }
    }

    /// <summary>
    /// Starts all seven game tracks together with speakers 1–6 muted, so the layers stay
    /// time-aligned and can be faded in without restarting.
    /// </summary>
    void setToIngameBehaviour()
    {
        speakers[0].clip = getClip(clipNames.game1);
        speakers[0].Play();
        speakers[0].volume = 1;
        speakers[1].clip = getClip(clipNames.game2);
        speakers[2].clip = getClip(clipNames.game3);
        speakers[3].clip = getClip(clipNames.game4);
        speakers[4].clip = getClip(clipNames.game5);
        speakers[5].clip = getClip(clipNames.game6);
        speakers[6].clip = getClip(clipNames.game7);
        for (int i = 1; i < 7; i++)
        {
            speakers[i].Play();
            speakers[i].volume = 0;
        }
    }

    /// <summary>
    /// Speakers 1–6 are muted but not stopped, so their clips keep playing silently.
    /// </summary>
    void setToMenuMusic()
    {
        speakers[0].clip = getClip(clipNames.menu);
        speakers[0].volume = 1;
        speakers[0].loop = true;
        speakers[0].Play();
        for (int i = 1; i < 7; i++)
        {
            speakers[i].volume = 0;
        }
    }

    void setToLoadingScreenMusic()
    {
        speakers[0].clip = getClip(clipNames.loadingScreen);
        speakers[0].volume = 1;
        speakers[0].loop = false;
        speakers[0].Play();
    }

    /// <summary>
    /// Loads the recap clips onto speakers 6, 4 and 5 at full volume, replacing game7, game5 and
    /// game6 there, without playing them.
    /// </summary>
    public void setRecapSounds()
    {
        setClipAndVol(clipNames.expOverSound);
        setClipAndVol(clipNames.cumulativeSound);
        setClipAndVol(clipNames.levelUpSound);
    }

    
    //fa partire i suoni in modo che siano sincronizzati
    public void startSound(clipNames clip)
    {
        // Play restarts the clip; the fade then raises the volume from its current level, so a
        // source already at 1, as after setClipAndVol, stays at 1.
        getSoundSource(clip).Play();
        FadeTrack(getSpeakerNumber(clip), 0.5f, true);
    }

    public void stopSound(clipNames clip)
    {
        // The Stop is delayed by the same 0.5 s as the fade-out, so the sound is silent before it
        // is cut.
        UniqueCoroutine.executeAfterTime(this, () => getSoundSource(clip).Stop(), 0.5f);
        FadeTrack(getSpeakerNumber(clip), 0.5f, false);
    }

    void setClipAndVol(clipNames clip)
    {
        // Sets the clip and full volume only; the caller must Play it.
        getSoundSource(clip).clip = getClip(clip);
        getSoundSource(clip).volume = 1;
    }
}
