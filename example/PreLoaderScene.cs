using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// PreLoader: the managers that live across scenes (each kept by the game's DontDestroyOnLoad script),
// the skins with their models and unlock thresholds, then delayedLoadLevelOnStart to gameScene.
public static partial class Scenes
{
    static void PreLoader()
    {
        scoreKeeper sk = Keep("ScoreKeeper").AddComponent<scoreKeeper>();
        List<scoreKeeper.scoreTypeCouple> table = new List<scoreKeeper.scoreTypeCouple>();
        int[] points = { 1, 5, 10, 30 };
        for (int i = 0; i < points.Length; i++) table.Add(new scoreKeeper.scoreTypeCouple { type = (scoreKeeper.scoreIncreaseType)i, amount = points[i] });
        Set(sk, "scoreSystem", table);

        // Skins level1..level8: a placeholder model each, a description key, an icon, an XP threshold.
        skinDataHolder skins = Keep("SkinDataHolder").AddComponent<skinDataHolder>();
        skins.unlockDict = ScriptableObject.CreateInstance<unlockTrasholdDictionary>();
        skins.model = ScriptableObject.CreateInstance<ModelDictionary>();
        int[] thresholds = { 0, 100, 250, 500, 900, 1400, 2000, 3000 };
        for (int i = 0; i < 8; i++)
        {
            skinId id = skinId.level1 + i;
            skins.unlockDict.levelTrasholdList.Add(new skinTrasholdCouple { id = id, trashold = thresholds[i] });
            skins.model.skinModelList.Add(new skinIDCouple { id = id, skin = PlayerModel(id), description = id + "_description", icon = BlankSprite("icon_" + id) });
        }
        skins.shieldModel = Driver.Prefab("ShieldModel");
        skins.extendedJumpStall = Curve(0, 3, 0.6f, 3);
        skins.DailyAvailable = skinId.none;

        // MusicManager wants 7 speakers: the track and the six layered game tracks.
        GameObject music = Keep("MusicManager");
        for (int i = 0; i < 7; i++) music.AddComponent<AudioSource>();
        MusicManager mm = music.AddComponent<MusicManager>();
        foreach (string clip in new[] { "LoadingScreenClip", "menuMusic", "trackSoundsIntro", "cumulativeSound", "levelUpSound", "expOverSound" })
            Set(mm, clip, Clip(clip, clip == "menuMusic" ? 60f : 3f));
        for (int i = 1; i <= 7; i++) Set(mm, "trackSounds" + i, Clip("trackSounds" + i, 60f));

        GameObject services = Keep("Services");
        services.AddComponent<PlayFabManager>();
        services.AddComponent<AnalyticsManager>();
        services.AddComponent<FacebookManager>();
        services.AddComponent<AppsFlyerCustomManager>();
        services.AddComponent<DeltaDNAManager>();
        services.AddComponent<EveryplayManager>();
        Keep("AdManager").AddComponent<adManager>().prize = adManager.reward.continueGame;
        GameObject sound = Keep("SoundSettings");
        Set(sound.AddComponent<AudioMixerWrapper>(), "mixer", AudioMixer.Create("MasterMixer"));
        sound.AddComponent<SoundSettingsLoader>();
        Keep("ParticleSwitch").AddComponent<ParticleSwitch>().masterParticleSwitch = true;
        Keep("BackButtonHandler").AddComponent<BackButtonHandler>();

        // The intro movie, under a name made unique; it and the loader both go on to gameScene after a second.
        GameObject introVideo = Obj("IntroVideo");
        introVideo.AddComponent<UniqueName>();
        Set(introVideo.AddComponent<PlayIntroVideo>(), "levelToLoad", LevelNames.gameScene);
        delayedLoadLevelOnStart loader = Obj("Loader").AddComponent<delayedLoadLevelOnStart>();
        Set(loader, "levelToLoad", LevelNames.gameScene);
        Set(loader, "delay", 1f);

        // The splash: the logo fades in and away, the intro slides fade in turn with their sound,
        // the loading text scrambles into place when the splash's animation event starts it.
        Transform splash = Canvas("PreloaderCanvas");
        Image logo = UI("Logo", splash, 0.3f, 0.55f, 0.7f, 0.85f).AddComponent<Image>();
        UIOnStartCrossFade logoFade = logo.gameObject.AddComponent<UIOnStartCrossFade>();
        Set(logoFade, "toCrossFade", logo);
        Set(logoFade, "alsoFadeAway", true);
        Set(logoFade, "timeBetweenFade", 0.3f);
        logoFade.duration = 0.1f;
        GameObject intro = UI("IntroSlides", splash, 0.3f, 0.2f, 0.7f, 0.5f);
        PlaySound introSound = intro.AddComponent<PlaySound>();
        Set(introSound, "source", Src(intro, null));
        Set(introSound, "clip", Clip("introSound", 0.2f));
        VideoFader video = intro.AddComponent<VideoFader>();
        video.listParent = intro;
        Set(video, "source", introSound);
        Set(video, "doLoop", false);
        for (int i = 0; i < 2; i++)
        {
            Image slide = UI("IntroSlide" + i, intro.transform, 0.3f, 0.2f, 0.7f, 0.5f).AddComponent<Image>();
            UICrossFader fader = slide.gameObject.AddComponent<UICrossFader>();
            Set(fader, "toCrossFade", slide);
            fader.duration = 0.1f;
            video.Segments.Add(new VideoFader.SegmentData { Fader = fader, duration = 0.15f, audio = PlaySound.availableSounds.basic });
        }
        Text loading = Txt("LoadingText", splash, "", 0.3f, 0.05f, 0.7f, 0.15f);
        PreloaderTextEffect scramble = loading.gameObject.AddComponent<PreloaderTextEffect>();
        Set(scramble, "toSet", loading);
        Set(scramble, "duration", 0.3f);
        Set(scramble, "updateInterval", 0.05f);
    }

    static GameObject Keep(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<DontDestroyOnLoad>();
        return go;
    }

    /// <summary>A skin's player model: the parts playerLocalAnimManager switches, an armour off.</summary>
    static GameObject PlayerModel(skinId id)
    {
        GameObject m = Driver.Prefab("Model_" + id);
        SkinnedMeshRenderer r = m.AddComponent<SkinnedMeshRenderer>();
        r.material = Mat("player_" + id);
        playerLocalAnimManager p = m.AddComponent<playerLocalAnimManager>();
        Set(p, "all_PlayerRenderer", r);
        Set(p, "all_animController", m.AddComponent<Animator>());
        p.all_sciarpaAnimController = Obj("Scarf", m.transform).AddComponent<Animator>();
        foreach (string part in new[] { "all_spadaInMano", "all_spadaSuSpalla", "ArmorElement", "RockConstantParticle" })
            Set(p, part, Obj(part, m.transform));
        Get<GameObject>(p, "ArmorElement").SetActive(false);
        foreach (string fx in new[] { "RockParticle", "iceParticle01", "iceParticle02" })
            Set(p, fx, Obj(fx, m.transform).AddComponent<ParticleSystem>().gameObject);
        Set(p, "iceEmission", 20);
        Set(p, "lightFadeSpeed", 2f);
        Set(p, "LVL6PlayerMatSColorLighted", Color.yellow);
        Set(p, "LVL6PlayerMatHColorLighted", Color.white);
        return m;
    }
}
