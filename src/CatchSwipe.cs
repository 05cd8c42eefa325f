/*
 * Sums, per frame, the movement of every touch that stays inside a screen rectangle given in
 * percentages, and exposes the total as NetSwipe. Each finger's last in-bounds position is kept in
 * a dictionary keyed by finger id. A move adds the delta from that position, leaving the rectangle
 * drops the finger, and ending or cancelling the touch forgets it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CatchSwipe : MonoBehaviour {
    /// <summary>
    /// Limits are percentages of the screen size; for example, leftLimit 10 on a 1080-wide screen
    /// puts the left edge at x 108.
    /// </summary>
    [Header("Screen limits")]
    public float topLimit, botLimit;
    public float leftLimit, rightLimit;
    

    Dictionary<int, Vector2> lastTouchPositionByFinger = new Dictionary<int, Vector2> ();  
               
  
    [SerializeField]
    private Vector2     netSwipe;  
    public Vector2 NetSwipe{
        get {return netSwipe;}
    }     
    
    void Update () {
        // Reset every frame, so NetSwipe holds only this frame's motion.
        netSwipe = Vector2.zero;
        if (Input.touchCount>0) {                 
            for (int i = 0; i < Input.touchCount; i++){
                Touch touch = Input.GetTouch (i);

                switch (touch.phase) {
                   case TouchPhase.Began:
                        if(isTouchInBoundary(touch.position))
                            lastTouchPositionByFinger.Add (touch.fingerId,touch.position+Vector2.zero);
                        break;

                    case TouchPhase.Moved:                                               
                        if(isTouchInBoundary(touch.position)){
                            if(lastTouchPositionByFinger.ContainsKey(touch.fingerId)){
                                netSwipe += touch.position - lastTouchPositionByFinger[touch.fingerId];
                                lastTouchPositionByFinger[touch.fingerId] = touch.position+Vector2.zero;
                            }
                            else
                                lastTouchPositionByFinger.Add (touch.fingerId,touch.position+Vector2.zero);
                        }
                        else {
                            lastTouchPositionByFinger.Remove (touch.fingerId);
                        }
                        break;

                    case TouchPhase.Ended:
                     lastTouchPositionByFinger.Remove(touch.fingerId);
                        break;

                    case TouchPhase.Canceled:
                        lastTouchPositionByFinger.Remove(touch.fingerId);
                        break;
                    }
                }
        }                
    }

    private bool isTouchInBoundary(Vector2 pos){
        return (pos.x>leftLimit*(Screen.width/100f) && pos.x<rightLimit*(Screen.width/100f) && pos.y<topLimit*(Screen.height/100f) && pos.y>botLimit*(Screen.height/100f));
    }
}
