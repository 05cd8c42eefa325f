/*
 * Lays out UI elements inside a parent by setting RectTransform anchors as fractions of the
 * parent's size. setItemFrame places a single item. The list helpers walk a list, give each item a
 * running offset along one axis and delegate to setItemFrame. The shorter overloads pass zero
 * spacing.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUtils
{
    public static void setItemFrame(GameObject itemToSet, float totalVerticalDisplacement, float elemHeight, float totalHorizontalDisplacement,
                                                  float elemWidth, Transform parent, Vector2 topLeft, Vector2 botRight)
    {
        RectTransform rect = itemToSet.GetComponent<RectTransform>();
        rect.SetParent(parent);
        rect.localScale = new Vector3(1, 1, 1);

        // Anchors are normalized with y measured upward from the bottom, so a top offset of 0.1
        // and height 0.2 give anchor y from 0.7 to 0.9.
        rect.anchorMin = new Vector2(totalHorizontalDisplacement, 1 - (elemHeight + totalVerticalDisplacement));
        rect.anchorMax = new Vector2(elemWidth + totalHorizontalDisplacement, 1 - totalVerticalDisplacement);

        // Pixel offsets are applied on top of the anchor rectangle computed above.
        rect.offsetMax = topLeft;
        rect.offsetMin = botRight;
    }

    public static void setVerticalList(List<GameObject> list, Transform parent, float topPadding, float elemHeight,
                                                   Vector2 topLeft, Vector2 botRight)
    {
        setVerticalList(list, parent, topPadding, elemHeight, topLeft, botRight, 0);
    }

    public static void setVerticalList(List<GameObject> list, Transform parent, float topPadding, float elemHeight, Vector2 topLeft, Vector2 botRight, float interspace)
    {
        float runningOrdinate = topPadding;
        foreach (GameObject go in list)
        {
            // Each item spans the full width (left 0, width 1), and only its vertical band
            // changes.
            setItemFrame(go, runningOrdinate, elemHeight, 0, 1, parent, topLeft, botRight);
            // interspace is divided by 100, so it is a percentage of the parent; height 0.2 with
            // interspace 5 advances each item by 0.25.
            runningOrdinate += elemHeight + interspace/100;
        }
    }

    public static void setHorizontalList(List<GameObject> list, Transform parent, float leftPadding, float elemWidth,
                                                     Vector2 topLeft, Vector2 botRight)
    {
        setHorizontalList(list, parent, leftPadding, elemWidth, topLeft, botRight, 0);
    }

    public static void setHorizontalList(List<GameObject> list, Transform parent, float leftPadding, float elemWidth, Vector2 topLeft, Vector2 botRight, float interspace)
    {
        float runningDisplacement = leftPadding;
        foreach (GameObject go in list)
        {
            setItemFrame(go, 0, 1, runningDisplacement, elemWidth, parent, topLeft, botRight);
            // Items span the full height (top 0, height 1) and advance left to right by width plus
            // interspace/100.
            runningDisplacement += elemWidth + interspace/100;
        }
    }
}
