using UnityEngine;
using System.Collections.Generic;

public class UIListLoadOnStart : MonoBehaviour {    
    [SerializeField]
    protected GameObject ListElem;

    /// <summary>
    /// size of the list generated. 
    /// </summary>
    [SerializeField]
    public int size;

    [SerializeField]
    protected float elementSize = 0.1f;
    [SerializeField]
    protected float initialMargin = 0.1f;
    /// <summary>
    /// margin to the left of the list
    /// </summary>
    [SerializeField]
    protected Vector2 lefty;
    /// <summary>
    /// margin the the right of the list
    /// </summary>
    [SerializeField]
    protected Vector2 righty;
    /// <summary>
    /// the padding inbetween all elements of the list
    /// </summary>
    [SerializeField]
    protected float padding;
    /// <summary>
    /// if the list should be a vertical one, the alternative is horizontal
    /// </summary>
    [SerializeField]
    protected bool isVertical = true;
    /// <summary>
    /// if guialifgnment onm start should be or not an update function that will allow to see changes on values to affect the components
    /// </summary>
    [SerializeField]
    protected bool onUpdateDynamic = true;

    public List<GameObject> guiElemList = new List<GameObject>();

    
    protected void Start()
    {
        for (int i = 0; i < size;i++)
        {
            guiElemList.Add((GameObject)Instantiate(ListElem));
        }
        refreshGui();
    }

    protected void Update()
    {
        if (onUpdateDynamic) //this allows to 'fluctuate' values for margin, padding etc.. at runtime
        {
            refreshGui();
        }
    }
    protected virtual void refreshGui()
    {
        if (isVertical)
        {
            UIUtils.setVerticalList(guiElemList, gameObject.transform, initialMargin, elementSize, lefty, righty, padding);
        }
        else
        {
            UIUtils.setHorizontalList(guiElemList, gameObject.transform, initialMargin, elementSize, lefty, righty, padding);
        }
    }

    

}
