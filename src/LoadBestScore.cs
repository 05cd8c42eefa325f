/*
 * Writes scoreKeeper.BestScore into toSet once at Start and never refreshes it.
 */
using UnityEngine;

public class LoadBestScore : MonoBehaviour {

    public UnityEngine.UI.Text toSet;

    void Start()
    {
        toSet.text = scoreKeeper.BestScore.ToString();    
    }

}
