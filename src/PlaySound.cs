using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlaySound : MonoBehaviour {
    //source of audio (e.g. the body as a whole like Player). It is not on that gameobject but childd of it
    [SerializeField]
    protected AudioSource source;
    [SerializeField]
    //sound that is to be played
    protected AudioClip clip;
    //queue of sounds to be played in order
    public List<System.Enum> queue = new List<System.Enum>();    
    //enumerator of available sounds
    public enum availableSounds
    {
        basic
    }

    protected virtual void Start()
    {
        initialize();        
    }
    //loads the clip into audiosource
    protected virtual void initialize()
    {
        source.clip = clip;
    }

    /// <summary>
    /// play the currect sound        
    /// </summary>
    public virtual void playSound()
    {
        source.Play();
    }

    /// <summary>
    /// sets the clip to be played and plays it on sourced audioSource 
    /// </summary>    
    public virtual void setSoundAndPlay(System.Enum toSet)
    {
        source.clip = sounds2Clip(toSet);
        source.Play();        
    }
         
    /// <summary>
    /// give back the Audioclip associated with the enum provided
    /// </summary>
    public virtual AudioClip sounds2Clip(System.Enum toSet)
    {        
        switch ((availableSounds)toSet)
        {
            case availableSounds.basic:
                return clip;                


        }
        return clip;
    }

    /// <summary>
    /// adds a sound to be played to the queue to be played    
    /// </summary>    
    public virtual void enqueueSound(System.Enum toEnqueue)
    {
        queue.Add(toEnqueue);
    }

    /// <summary>
    /// get the next enum in the list of sounds to be played, null when no other to be played
    /// </summary>    
    public virtual System.Enum getNextInQueue()
    {
        if (queue.Count > 0)
        {
            System.Enum toReturn = queue[0];
            queue.RemoveAt(0);
            return toReturn;
        }
        return null;
    }

    /// <summary>
    /// tries to pop an element from the queue, if can be done, pass it to setSoundAndPlay to play it
    /// </summary>    
    public virtual void PlayQueue()
    {
        if (!source.isPlaying)
        {            
            if (queue.Count > 0)
            {
                setSoundAndPlay(getNextInQueue());
            }
        }
    }   
}
