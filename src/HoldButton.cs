using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HoldButton class implements the base class for a button that once is clicked it executes Update specific code, like when the button was no longer clicked.
/// The execution is playes by CanvasRenderer component,
/// </summary>
[RequireComponent(typeof(CanvasRenderer))]
[RequireComponent(typeof(Button))]

public class HoldButton : MonoBehaviour
{
    #region variables    
    public bool isPressed;
    public bool doOnce = false;

    /// <summary>
    /// used for debuggin via console
    /// </summary>
    [SerializeField]
    private bool debug = false;
    /// <summary>
    /// if set to true just before all other methods, debug message is printed
    /// </summary>
    [SerializeField]
    private bool debugUpdate = false;
    public static float staminaConsumeRate = 1f;
    #endregion

    protected virtual void Update()
    {        
        isPressed = GetComponent<CanvasRenderer>().GetColor() == GetComponent<Button>().colors.pressedColor * GetComponent<Button>().colors.colorMultiplier;
        preSetUpdate();
        if (isPressed)
        {
            onButtonPressedUpdate();
            if (!doOnce)
            {
                onButtonPressedOnce();
                doOnce = true;
            }
        }
        else
        {
            onButtonNotPressedUpdate();
            if (doOnce)
            {
                onButtonNotPressedOnce();
                doOnce = false;
            }
        }
    }

    /// <summary>
    /// called every update before the other methods
    /// </summary>
    protected virtual void preSetUpdate()
    {
        if (debugUpdate)
        {
            Debug.Log("HoldButton | preSetUpdate ");
        }
    }
    /// <summary>
    /// is called the first update that the button is held pressed
    /// </summary>
    protected virtual void onButtonPressedOnce()
    {
        if (debug)
        {
            Debug.Log("HoldButton | onButtonPressedOnce ");
        }
    }    

    protected virtual void onButtonPressedUpdate()
    {
        if(debugUpdate)
        {
            Debug.Log("HoldButton | onButtonPressedUpdate ");
        }
    }
    /// <summary>
    /// is called the first update that the button is no longer held pressed
    /// </summary>
    protected virtual void onButtonNotPressedOnce()
    {
        if (debug)
        {
            Debug.Log("HoldButton | onButtonNotPressedOnce ");
        }
    }

    /// <summary>
    /// is called every update when the button is not held pressed after the first method onButtonNotPressedOnce
    /// </summary>
    protected virtual void onButtonNotPressedUpdate()
    {
        if (debugUpdate)
        {
            Debug.Log("HoldButton | onButtonNotPressedUpdate ");
        }
    }

}
