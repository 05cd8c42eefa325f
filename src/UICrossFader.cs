using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// a component that allows to make a component adissolving and floating in.
/// </summary>
public class UICrossFader : MonoBehaviour {
    /// <summary>
    /// the component to operate cross fade in
    /// </summary>
    [SerializeField]
    private Graphic toCrossFade;
    /// <summary>
    /// the alpha level at which it's alpha is to be set when out
    /// </summary>
    [SerializeField]
    public float OutAlphaLevel;
    /// <summary>
    /// the alpha level at which it's alpha is to be set when in
    /// </summary>
    [SerializeField]
    public float InAlphaLevel = 1;

    /// <summary>
    /// duration is the time to fade into in and into out
    /// </summary>
    [SerializeField]
    public float duration = 1;
    /// <summary>
    /// if time is influenced by timeScale or not
    /// </summary>
    [SerializeField]
    public bool ignoreTimeScale = true;

    /// <summary>
    /// make it fade in. 
    /// </summary>
    public virtual void fadeIn()
    {
        toCrossFade.CrossFadeAlpha(InAlphaLevel, duration, ignoreTimeScale);
    }
    /// <summary>
    /// makes it fade out.
    /// </summary>
    public virtual void fadeOut()
    {
        toCrossFade.CrossFadeAlpha(OutAlphaLevel, duration, ignoreTimeScale);
    }

    /// <summary>
    /// sets it to the stat you need, in or out
    /// </summary>    
    public virtual void preset(bool isIn)
    {
        if (isIn)
        {
            toCrossFade.CrossFadeAlpha(InAlphaLevel, 0, true);
        }
        else
        {
            toCrossFade.CrossFadeAlpha(OutAlphaLevel, 0, true);
        }
    }
}
