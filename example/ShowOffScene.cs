using UnityEngine;
using UnityEngine.UI;

// skinShowOff: gameScene's world and first lane (GameScene, without its GUI) under ShowOffManager,
// whose player runs at once; the manager equips the first unlocked skin, shows its icon and
// description, moves the camera, attacks, poses and stops the lane; continue goes on.
public static partial class Scenes
{
    static void SkinShowOff()
    {
        // Made first, so that ShowOffManager.Awake equips the skin before the player loads its model.
        GameObject root = Obj("ShowOff");
        ShowOffManager som = root.AddComponent<ShowOffManager>();
        GameScene();
        EventSystemObject();
        GameObject lane = Driver.Find<AlleyDataHolder>().baseRowObject;
        lane.transform.SetParent(root.transform);
        Transform player = lane.transform.Find("Player");
        player.GetComponent<playIntroAnimation>().IsFirstPlayer = false;
        // The model goes to the hit box's child 4, after InlaneGuiElems and the other parts.
        Transform body = player.GetChild(0);
        while (body.childCount < 4) Obj(body.childCount == 1 ? "InlaneGuiElems" : "Part" + body.childCount, body);
        playerParticleManager fx = player.GetComponentInChildren<playerParticleManager>();
        Set(som, "particleManager", fx);
        Set(som, "trail", Get<ParticleSystem>(fx, "trail"));
        Set(som, "playerManager", player.GetComponent<PlayerManager>());
        Set(som, "cam", Driver.Find<Camera>());
        Set(som, "camMovement", new timerCurve(2f, 0f, 0f, Curve(0, 20, 1, 8), false, "show-off zoom"));
        Set(som, "camXPosValue", new timerCurve(2f, 0f, 0f, Curve(0, 0, 1, -15), false, "show-off x"));
        Set(som, "camYPosValue", new timerCurve(2f, 0f, 0f, Curve(0, 0, 1, -1), false, "show-off y"));
        Set(som, "stopper", new bonusTimerCurve(1f, 0f, 0f, Curve(0, 1, 1, 0), false, "show-off stop", false, 0f, 0f));
        Set(som, "noLevelupLoad", LevelNames.storeScene);
        Set(som, "yesLevelupLoad", LevelNames.skinShowOff);

        Transform c = Canvas("ShowOffCanvas");
        LocTxt("UnlockedTitle", c, "new_skin", 0.3f, 0.85f, 0.7f, 0.95f);
        GameObject icon = UI("SkinIcon", c, 0.05f, 0.7f, 0.2f, 0.95f);
        Set(som, "skinIcon", icon.AddComponent<Image>());
        Set(som, "descriptionField", Txt("SkinDescription", c, "", 0.3f, 0.15f, 0.7f, 0.3f));
        GameObject low = UI("LowPanel", c, 0f, 0f, 1f, 0.12f);
        Set(som, "LowPanelAnimator", low.AddComponent<Animator>());
        Button next = Btn("ShowOffContinueButton", low.transform, "continue", 0.4f, 0.02f, 0.6f, 0.1f, som.OnContinueButtonClicked);
        Set(som, "nextButton", next.GetComponent<Image>());
        Set(som, "skinButtonIcon", BlankSprite("toStore"));
        Set(som, "showoffButtonIcon", BlankSprite("toNextSkin"));
    }
}
