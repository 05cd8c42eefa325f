using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// SequenceFader is used to fade in and out list of UiCrossFader elements in a sequential way.
/// One element fades in, some time and when is done another fades in while also this one fades out.
/// A sequence sequence ends when the list is completed, if dolooo is passed to true the sequence is repeated endlessly.
/// </summary>
public class SequenceFader : MonoBehaviour
{
    #region variables
    /// <summary>
    /// IMPORTANT the Gameobject containing the list of objects to fade in and out, note the sorting will be done following hierarchy, 
    /// all the childrrn must have a uicrossfader component and that is the element that will participate to the transition
    /// </summary>
    public GameObject listParent;



    [SerializeField]
    private float startDelay = 0;

    /// <summary>
    /// time between one UICrossFader and the next
    /// </summary>
    [SerializeField]
    private float interval = 4;
    /// <summary>
    /// if true the cycle continues, falses it ends after looping the whole list
    /// </summary>
    [SerializeField]
    protected bool doLoop = true;
    private bool executeLoop = true;
    /// <summary>
    /// contains the data for the fade sequence
    /// </summary>
    public List<SequenceElementData> list = new List<SequenceElementData>();
    /// <summary>
    /// is a rapresentation of a element in the squence with all it's properties
    /// </summary>
    [System.Serializable]
    public class SequenceElementData
    {
        public UICrossFader Fader;
    }
    #endregion

    IEnumerator Start()
    {
        yield return new WaitForSeconds(startDelay);
        if (listParent != null)
        {
            list.AddRange(populateList());
        }

        if (list.Count <= 0)
        {
            Debug.LogError("SequenceFader error, list empity, check that children of listParent do have UICrossFader component");
        }
        else
        {            
            foreach (SequenceElementData item in list)
            {
                item.Fader.preset(false);
            }
            var enu = list.GetEnumerator();
            enu.MoveNext(); //bring the enumetator to the first position
            enu.Current.Fader.preset(true);
            UICrossFader last = enu.Current.Fader; //referene to the previous for correct tranisiotion
                       
            while (executeLoop)
            {
                
                yield return waitTime(enu);
                if (!enu.MoveNext()) //no other element to show            
                {
                    if (doLoop)
                    {
                        enu = list.GetEnumerator();
                        enu.MoveNext();
                    }
                    else
                    {
                        executeLoop = false;
                    }
                }
                if (executeLoop)
                {
                    executeFadeOperation(last, enu);
                    last = enu.Current.Fader;
                }                   
            }
            onSequenceEndCallback();
        }
        yield break;
    }

    /// <summary>
    /// create a array of element data
    /// </summary>
    /// <returns></returns>
    protected virtual SequenceElementData[] populateList()
    {
        UICrossFader[] children = listParent.GetComponentsInChildren<UICrossFader>();
        List<SequenceElementData> elements = new List<SequenceElementData>();
        foreach (UICrossFader fader in children)
        {
            SequenceElementData toadd = new SequenceElementData();
            toadd.Fader = fader;
            elements.Add(toadd);
        }

        return elements.ToArray();
    }

    /// <summary>
    /// define the time to wait. override this method to order implement a smooth time sequence.
    /// </summary>
    /// <param name="enu">enumerator of elements.</param>
    /// <returns></returns>
    protected virtual WaitForSeconds  waitTime(List<SequenceElementData>.Enumerator enu)
    {
        return new WaitForSeconds(interval);
    }

    /// <summary>
    /// is called after the waiting interval. Executes the change from last to next element current one.
    /// </summary>
    protected virtual void  executeFadeOperation(UICrossFader last, List<SequenceElementData>.Enumerator enu)
    {        
        last.fadeOut();
        enu.Current.Fader.fadeIn();
    }
    /// <summary>
    /// is called after the whole sequence ended. Well at the time sequence can end only when the list ends.
    /// </summary>
    public virtual void onSequenceEndCallback() { }

    //for testing purposes
    public void testClick(string testtext)
    {
        Debug.Log(testtext);
    }
}
