/*
 * Turns imageSliderEffect into a skin selector. Each slider image is tied to a skin id. The image
 * whose selection curve value reaches 0.75 becomes the equipped skin and shows its localized
 * description. Images of locked skins are tinted, labelled with their unlock threshold and given a
 * lock icon, and the starting alpha is shifted by the equipped skin's level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;


public class skinPicker : imageSliderEffect
{
    [Header("skinPicker specific")]
    public AnimationCurve selectionArea;
    public GameObject ImageSetContainer;
    public Color LockedColor;
    public GameObject LockedIcon;

    /// <summary>
    /// Serializable pair of a slider image and its skin id, edited through imageData.
    /// </summary>
    [System.Serializable]
    public class imgSkinIdCouple
    {
        public Image img;
        public skinId id;

        public imgSkinIdCouple(Image i, skinId s)
        {
            img = i;
            id = s;
        }
    }

    [SerializeField]
    List<imgSkinIdCouple> imageData;

    [SerializeField]
    Text descriptionText;

    Dictionary<Image, skinId> idDict = new Dictionary<Image, skinId>();

    public override void Awake()
    {
        foreach (imgSkinIdCouple imgId in imageData)
        {
            // Dictionary.Add throws if an image appears twice in imageData. The dictionary is
            // filled before base.Awake, so the overrides that index idDict have their entries if
            // the base setup calls them.
            idDict.Add(imgId.img, imgId.id);
        }
        base.Awake();
    }

    protected override void alphaInitialization()
    {
        base.alphaInitialization();
        alpha += getAlphaCorrection();

    }


    /// <summary>
    /// Returns -alphaStep for each level above level1, e.g. level4 gives -3 * alphaStep; none and
    /// level1 give 0.
    /// </summary>
    float getAlphaCorrection()
    {
        switch (skinDataHolder.Equipped.id)
        {
            case skinId.none:
                break;
            case skinId.level1:
                break;
            case skinId.level2:
                return -alphaStep;
            case skinId.level3:
                return -alphaStep * 2;
            case skinId.level4:
                return -alphaStep * 3;
            case skinId.level5:
                return -alphaStep * 4;
            case skinId.level6:
                return -alphaStep * 5;
            case skinId.level7:
                return -alphaStep * 6;
            case skinId.level8:
                return -alphaStep * 7;
        }
        return 0;
    }



    protected override void imageSpecificActions(float transformedPosition, Image img)
    {
        if (selectionArea.Evaluate(transformedPosition) >= 0.75)
        {
            // An image missing from imageData makes idDict[img] throw KeyNotFoundException.
            skinDataHolder.setEquipped = idDict[img];
            descriptionText.text = LanguageManager.Instance.GetTextValue(skinDataHolder.instance.skinDictionary[idDict[img]].description);
        }
    }




    protected override void imageSpecificInitializations(Image img)
    {
        base.imageSpecificInitializations(img);

        if (!skinDataHolder.instance.isUnlockedDict[idDict[img]])
        {
            // Activates the first child and writes the unlock threshold into the image's child
            // Text; the lock icon is centred on the image at unit scale.
            img.transform.GetChild(0).gameObject.SetActive(true);
            img.GetComponentInChildren<Text>().text = skinDataHolder.instance.UnlocktrasholdDict[idDict[img]].ToString();
            img.color = LockedColor;
            RectTransform lockIcon = GameObject.Instantiate(LockedIcon).GetComponent<RectTransform>();
            lockIcon.SetParent(img.transform);
            lockIcon.anchoredPosition = Vector2.zero;
            lockIcon.localScale = Vector3.one;
        }
    }



    /// <summary>
    /// associa le immagini in ordine sequenziale agli skinId,
    /// fa una serializzazione della lista imageData!
    /// </summary>
    public void preloadImages()
    {
        // Every entry starts as skinId.none, so ids have to be set afterwards or all images map to
        // none.
        imageData = new List<imgSkinIdCouple>();
        foreach (Image img in imgset)
        {
            imageData.Add(new imgSkinIdCouple(img, skinId.none));
        }
    }

    public void extractImagesFromGO()
    {
        // GetComponentsInChildren also returns an Image on ImageSetContainer itself.
        imgset = ImageSetContainer.GetComponentsInChildren<Image>();
    }

}
