using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// storeScene: the skin carousel (swipes in the lower 40% of the screen), the model show case
// (swipes above it turn the model), description texts, buttons back to the game and to the leaderboard.
public static partial class Scenes
{
    static void StoreScene()
    {
        Obj("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Transform c = Canvas("StoreCanvas");
        EventSystemObject();

        // Carousel: one image per skin, in skin order; a locked skin shows its threshold and a lock.
        GameObject carousel = UI("Carousel", c, 0f, 0f, 1f, 0.4f);
        CatchSwipe swipe = Swipe(carousel, 0f, 40f);
        GameObject container = UI("SkinImages", carousel.transform, 0f, 0.1f, 1f, 0.35f);
        GameObject lockIcon = UI("LockIcon", Driver.Prefab("LockIconPrefab").transform, 0f, 0f, 0f, 0f);
        lockIcon.AddComponent<Image>();
        List<skinPicker.imgSkinIdCouple> data = new List<skinPicker.imgSkinIdCouple>();
        Image[] images = new Image[8];
        for (int i = 0; i < 8; i++)
        {
            skinId id = skinId.level1 + i;
            Image img = UI("Skin_" + id, container.transform, 0.45f, 0.1f, 0.55f, 0.35f).AddComponent<Image>();
            img.raycastTarget = false;
            img.sprite = skinDataHolder.instance.modelDict[id].icon;
            Txt("LockThreshold", img.transform, "", 0.45f, 0.1f, 0.55f, 0.15f).gameObject.SetActive(false);
            images[i] = img;
            data.Add(new skinPicker.imgSkinIdCouple(img, id));
        }
        skinPicker picker = carousel.AddComponent<skinPicker>();
        picker.imgset = images;
        picker.ImageSetContainer = container;
        picker.inputSource = swipe;
        picker.positionCurve = Curve(0, 0, 1, 1);
        picker.zoomCurve = Curve(0, 0.5f, 0.5f, 1, 1, 0.5f);
        picker.orderFactor = Curve(0, 0, 0.5f, 1, 1, 0);
        picker.selectionArea = Curve(0, 0, 0.45f, 0, 0.5f, 1, 0.55f, 0, 1, 0);
        picker.referencePixelSize = new Vector2(1920, 1080);
        picker.swipeFieldWidth = 1600;
        picker.scaleFixFactor = 1;
        picker.rotationSensibility = 0.0005f; // about 286 pixels of swipe move the carousel one skin
        picker.LockedColor = Color.black;
        picker.LockedIcon = lockIcon;
        Set(picker, "imageData", data);
        Set(picker, "descriptionText", Txt("SkinDescription", c, "", 0.1f, 0.02f, 0.9f, 0.1f));
        Text equipped = Txt("EquippedDescription", c, "", 0.6f, 0.45f, 0.95f, 0.6f);
        Set(equipped.gameObject.AddComponent<DescriptionLoader>(), "descriptionText", equipped);
        Txt("StoreTotalXP", c, "", 0.6f, 0.9f, 0.95f, 0.98f).gameObject.AddComponent<TotalXpShower>();
        LoadBtn("BackToGameButton", c, "play", 0.02f, 0.88f, 0.17f, 0.98f, LevelNames.gameScene);
        LoadBtn("LeaderboardSceneButton", c, "leaderboard", 0.02f, 0.76f, 0.17f, 0.86f, LevelNames.leaderboardScene);

        // Show case: placed for the screen's shape, a random pedestal, the equipped skin's model.
        GameObject show = Obj("ShowCase");
        ShowCasePositioner pos = show.AddComponent<ShowCasePositioner>();
        Set(pos, "positionStretta", new Vector3(0, 0, 4));
        Set(pos, "positionLarga", new Vector3(0, 0, 6));
        GameObject pedane = Obj("Pedane", show.transform);
        PedanaChooser chooser = pedane.AddComponent<PedanaChooser>();
        for (int i = 1; i <= 3; i++) Set(chooser, "pedana" + i, Obj("Pedana" + i, pedane.transform));
        GameObject holder = Obj("ModelHolder", show.transform);
        CatchSwipe modelSwipe = Swipe(holder, 40f, 100f);
        ModelRotationOnSwipe rot = holder.AddComponent<ModelRotationOnSwipe>();
        Set(rot, "rotationSensibility", 0.5f);
        Set(rot, "defaultRotationSpeed", 0.5f);
        modelRotationManager pedRot = pedane.AddComponent<modelRotationManager>();
        pedRot.inputSource = modelSwipe;
        pedRot.rotationSensibility = 0.5f;
        modelLoader loader = holder.AddComponent<modelLoader>();
        AudioSource sound = holder.AddComponent<AudioSource>();
        sound.clip = Clip("modelSwap", 0.5f);
        Set(loader, "sound", sound);
        Set(loader, "firebomb", Driver.Prefab("FirebombModel"));
        Set(loader, "mariostar", Driver.Prefab("MariostarModel"));
        Set(loader, "shield", Driver.Prefab("ShieldModel"));
        Set(loader, "PickableLocation", Obj("PickableLocation", show.transform).transform);
        loader.hasAnimatorToSet = true;
        loader.triggerName = "store";
    }

    /// <summary>A CatchSwipe over the whole width, between two heights in percent of the screen.</summary>
    static CatchSwipe Swipe(GameObject go, float bottom, float top)
    {
        CatchSwipe s = go.AddComponent<CatchSwipe>();
        s.leftLimit = 0f;
        s.rightLimit = 100f;
        s.botLimit = bottom;
        s.topLimit = top;
        return s;
    }
}
