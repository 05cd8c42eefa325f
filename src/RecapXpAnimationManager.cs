/*
 * Plays the end-of-run XP recap each time the object is enabled. Pre-game XP is the total minus
 * this run's score. The bar is first drawn at the pre-game level, then the score text counts up
 * while the bar fills through each level crossed, with level-up feedback for each. Each newly
 * reached level is queued in skinDataHolder.unlockedSkinsToShowoff, and that queue later decides
 * which scene the continue button loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class RecapXpAnimationManager : XPSliderLoader {

    [SerializeField]
    private timerCurve barAnimation;

    [SerializeField]
    private Text ScoreToIncrease;
    [SerializeField]
    private Text XPToNextLevel;
    [SerializeField]
    private Image NextLevelSkin;
    [SerializeField]
    private string XPprefix;

    [SerializeField]
    private Animator levelCoinAnimator;
    [SerializeField]
    private Animator XPBarAnimator;
    [SerializeField]
    private GameObject NewSkinMark;


    [SerializeField]
    private LevelNames noLevelupLoad;
    [SerializeField]
    private LevelNames yesLevelupLoad;


    [SerializeField]
    private string coinLevelUpTriggerName = "levelUp";
    [SerializeField]
    private string XPLevelUpTriggerName = "levelUp";
  

    [SerializeField]
    private float coinLevelupAnimationDuration = 0.3f;
    [SerializeField]
    private float XPBarLevelupAnimationDuration=2f;


    /// <summary>
    /// Overrides the base Awake with nothing, so its setup does not run; showOnEndGame does the
    /// preparation instead.
    /// </summary>
    protected override void Awake(){
        
    }
    public void OnEnable(){
        StartCoroutine(showOnEndGame());
    }

    IEnumerator showOnEndGame() {
        int score = scoreKeeper.instance.Score;
        int totalXp = loadTotalXP();
        refreshTrasholdData();
        // Example: a total of 1500 and a score of 500 place the bar at the level reached with
        // 1000.
        skinTrasholdCouple preGameLevel = getLevelReachedByExp(totalXp - score);
        skinTrasholdCouple nextLevelPreGame = getLevelAfterLevel(preGameLevel);


        refreshGraphics(preGameLevel, nextLevelPreGame, totalXp - score);
        yield return new WaitForEndOfFrame();

        skinTrasholdCouple postGameLevel = getLevelReachedByExp(totalXp);


        // Example: pre-game level 2 and post-game level 4 give 2 levels crossed and endForLimit 3,
        // so the loop queues int2trashold(3) and int2trashold(4). With no level crossed, nothing
        // is queued.
        int levelsTraversed = trashold2int(postGameLevel) - trashold2int(preGameLevel);


        int endForLimit = trashold2int(preGameLevel) - 1 + levelsTraversed;
        for (int i = trashold2int(preGameLevel); i < endForLimit + 1; i++) {
            skinDataHolder.unlockedSkinsToShowoff.Add(int2trashold(i + 1));
        }

        MusicManager.instance.setRecapSounds();

        // Runs alongside the bar for one second per level crossed, plus one.
        StartCoroutine(incrementScoreField(totalXp, totalXp - score, levelsTraversed + 1));

        if (levelsTraversed == 0) {
            // Not awaited: with no level change, the bar and score text animate together and the
            // coroutine ends.
            StartCoroutine(animateBar(xpProportion(preGameLevel, nextLevelPreGame, totalXp - score),
                xpProportion(preGameLevel, nextLevelPreGame, totalXp)));
        } else {
            //fill bar 
            yield return StartCoroutine(animateBar(xpProportion(preGameLevel, nextLevelPreGame, totalXp - score), 1));
            NewSkinMark.SetActive(true);
            // Going from level 2 to 4, this runs once, showing 3 and a full bar; level 4 then
            // follows with a partly filled bar.
            for (int i = trashold2int(preGameLevel); i < endForLimit; i++) {
                //hack skin numbers in running level 
                levelNumberHolder.text = (i + 1).ToString();
                yield return StartCoroutine(showFeedbackLevelReached());
                yield return StartCoroutine(animateBar(0, 1));
            }
            //== post game level 
            levelNumberHolder.text = trashold2int(postGameLevel).ToString();
            yield return StartCoroutine(showFeedbackLevelReached());
            yield return StartCoroutine(animateBar(0,
                xpProportion(postGameLevel, getLevelAfterLevel(postGameLevel), totalXp)));



            MusicManager.instance.startSound(MusicManager.clipNames.expOverSound);
        }

    }


    public void OnContinueButtonClicked() {
        // Any queued skin sends the player to the level-up scene.
        if (skinDataHolder.unlockedSkinsToShowoff.Count > 0) {
            extendLevelNames.loadLevel(yesLevelupLoad);
        }
        else {
            extendLevelNames.loadLevel(noLevelupLoad);
        }
    }

    protected override void refreshGraphics(skinTrasholdCouple currentLevel, skinTrasholdCouple nextLevel, int xp) {
        base.refreshGraphics(currentLevel, nextLevel, xp);
        // A null next level means there is no further level, so the next-level target and icon are
        // hidden.
        if (nextLevel != null) {
            XPToNextLevel.text = nextLevel.trashold.ToString();
            NextLevelSkin.sprite = skinDataHolder.instance.modelDict[nextLevel.id].icon;
        }
        else {
            XPToNextLevel.gameObject.SetActive(false);
            NextLevelSkin.gameObject.SetActive(false); ;
        }

    }

    IEnumerator animateBar(float startVal, float endVal) {
        barAnimation.Reset();
        MusicManager.instance.startSound(MusicManager.clipNames.cumulativeSound);
        while (!barAnimation.isOver) {
            barAnimation.updateTime();
            // Interpolates by the curve's current value; the cumulative sound plays only while the
            // bar moves.
            XPbar.value = startVal + barAnimation.CurrentValue * (endVal - startVal);
            yield return new WaitForEndOfFrame();
        }
        MusicManager.instance.stopSound(MusicManager.clipNames.cumulativeSound);
    }

    IEnumerator showFeedbackLevelReached() {
        MusicManager.instance.startSound(MusicManager.clipNames.levelUpSound);
        levelCoinAnimator.SetTrigger(coinLevelUpTriggerName);
        // The bar animator is triggered only after the coin animation's duration, so one level's
        // feedback takes about 2.3 s with the defaults.
        yield return new WaitForSeconds(coinLevelupAnimationDuration);
        XPBarAnimator.SetTrigger(XPLevelUpTriggerName);
        yield return new WaitForSeconds(XPBarLevelupAnimationDuration);
        MusicManager.instance.stopSound(MusicManager.clipNames.levelUpSound); //LEVELLATED
    }

    IEnumerator incrementScoreField(int reached, int starting, float seconds) {
        float startTime = Time.time;
        int totalScoreSoFar = starting;
        while (Time.time <= startTime + seconds) {
            // Example: counting from 1000 to 1500 over 2 s, the text reads 1250 after one second;
            // the assignment after the loop lands exactly on reached.
            totalScoreSoFar = starting + (int)(((float)(reached - starting) / seconds) * (Time.time - startTime));
            ScoreToIncrease.text = XPprefix + totalScoreSoFar.ToString();
            yield return new WaitForEndOfFrame();
        }
        ScoreToIncrease.text = XPprefix + reached.ToString();
    }


}
