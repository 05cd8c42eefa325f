/*
 * Shows the player's level and progress toward the next level from total XP. On Awake it sorts the
 * level thresholds and finds the highest level whose threshold the XP reaches, and the level after
 * it. It then writes the level number to a Text and the share of the gap already covered to a
 * Slider. The methods are protected and mostly virtual, so subclasses can reuse or change the
 * lookup and display.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class XPSliderLoader : MonoBehaviour
{
    [SerializeField]
    protected Text levelNumberHolder;

    [SerializeField]
    protected Slider XPbar;

    private List<skinTrasholdCouple> unlockData;

    protected virtual void Awake()
    {
        refreshTrasholdData();
        int xp = loadTotalXP();
        skinTrasholdCouple currentLevel = getLevelReachedByExp(xp);
        skinTrasholdCouple nextLevel = getLevelAfterLevel(currentLevel);
        refreshGraphics(currentLevel, nextLevel, xp);
    }

    //preleva l'array dei trashold dall'environment  e lo ordina in ordine crescente
    protected void refreshTrasholdData()
    {
        unlockData = skinDataHolder.instance.unlockDict.levelTrasholdList;
        // Sorts in place; this is the list held by unlockDict, so every other user of it sees the
        // ascending order too. The lookups below rely on this order.
        unlockData.Sort((skinTrasholdCouple x, skinTrasholdCouple y) => x.trashold.CompareTo(y.trashold));
    }

    protected skinTrasholdCouple getLevelReachedByExp(int xp)
    {
        skinTrasholdCouple level = new skinTrasholdCouple();
        level.id = skinId.level1;
        // With ascending thresholds, the last entry at or below xp wins; e.g. thresholds 0, 100
        // and 300 with 150 xp give the 100 entry. If none qualifies, the new level1 couple, which
        // is not in the list, is returned.
        foreach (skinTrasholdCouple s in unlockData)
        {
            if (s.trashold <= xp)
                level = s;
        }
        return level;


    }

    //ritorna null se è lultimo livello
    protected skinTrasholdCouple getLevelAfterLevel(skinTrasholdCouple max)
    {
        skinTrasholdCouple nextLevel = null;
        // IndexOf gives -1 for a level not in the list, which makes the first entry the next
        // level; the last entry yields null.
        if (unlockData.IndexOf(max) < unlockData.Count - 1)
        {
            nextLevel = unlockData[unlockData.IndexOf(max) + 1];
        }

        return nextLevel;
    }

    protected virtual void refreshGraphics(skinTrasholdCouple currentLevel, skinTrasholdCouple nextLevel, int xp)
    {
        levelNumberHolder.text = (trashold2int(currentLevel)).ToString();
        XPbar.value = xpProportion(currentLevel, nextLevel, xp);
    }

    protected virtual int trashold2int(skinTrasholdCouple maxLevelReached)
    {

        // none and unknown ids are logged and fall through to 0.
        switch (maxLevelReached.id)
        {
            case skinId.none:
                Debug.LogError("XPSliderLoader.trashold2int - id della skin= a none!");
                break;
            case skinId.level1:
                return 1;
            case skinId.level2:
                return 2;
            case skinId.level3:
                return 3;
            case skinId.level4:
                return 4;
            case skinId.level5:
                return 5;
            case skinId.level6:
                return 6;
            case skinId.level7:
                return 7;
            case skinId.level8:
                return 8;
            default:
                Debug.LogError("XPSliderLoader.trashold2int - id della skin non presente nello switch!!!");
                break;
        }
        return 0;
    }

    protected virtual skinId int2trashold(int level)
    {
        switch (level)
        {
            case 1:
                return skinId.level1;
            case 2:
                return skinId.level2;
            case 3:
                return skinId.level3;
            case 4:
                return skinId.level4;
            case 5:
                return skinId.level5;
            case 6:
                return skinId.level6;
            case 7:
                return skinId.level7;
            case 8:
                return skinId.level8;
            default:
                Debug.LogError("XPSliderLoader.int2trashold - livello id non presente nello switch!!!");
                break;
        }
        return skinId.none;

    }

    /// <summary>
    /// calcola la proporzione di xp nella barra, se è l'ultimo livello restituisce 1f
    /// </summary>
    /// <param name="maxLevelReached"></param>
    /// <param name="afterMax"></param>
    /// <param name="xp"></param>
    /// <returns></returns>
    protected virtual float xpProportion(skinTrasholdCouple maxLevelReached, skinTrasholdCouple afterMax, int xp)
    {

        if (afterMax != null)
        {
            // Both differences are negated, so the ratio equals (xp - current) / (next - current);
            // e.g. thresholds 100 and 300 with 150 xp give -50 / -200 = 0.25.
            int xpUnderCurrentTrashold = maxLevelReached.trashold - xp;
            int requestedTrasholdNumber = maxLevelReached.trashold - afterMax.trashold;

            return (float)xpUnderCurrentTrashold / (float)(requestedTrasholdNumber);
        }
        else
            return 1;
    }

    protected int loadTotalXP()
    {
        return scoreKeeper.instance.TotalScore;
    }

}
