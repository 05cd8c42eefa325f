/*
 * Tracks whether a press that began outside the UI is still held, using mouse button 0 and the
 * first touch only. For touches it also measures how long the current press has lasted. The last
 * instance to run Awake becomes the static instance.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

    public class InputManager : MonoBehaviour
    {
        public static InputManager instance;

        public bool IsTapping
        {
            get
            {
                return isTapping;
            }
        }

        /// <summary>
        /// Lets other code force the flag, but the next mouse or touch transition in Update
        /// overwrites it.
        /// </summary>
        public bool IsTappingDebug{
            set{
                isTapping = value;
            }
        }

        [SerializeField]
        private bool isTapping;

        public float LastTapDuration
        {
            get
            {
                return lastTapDuration;
            }
        }

        [SerializeField]
        private float lastTapDuration;

        public void Awake()
        {
            instance = this;
        }

        private void Update()
        {
            // The mouse path only sets and clears the flag; it never updates lastTapStart or
            // lastTapDuration.
            if(Input.GetMouseButtonDown(0) && !PointIsOverUI((int)Input.mousePosition.x,(int)Input.mousePosition.y)){
                isTapping = true;
            }

            if(Input.GetMouseButtonUp(0)){
                isTapping = false;
            }

            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                switch(touch.phase){
                    case TouchPhase.Began:
                        if(!PointIsOverUI((int)Input.GetTouch(0).position.x,(int)Input.GetTouch(0).position.y)){               
                        isTapping = true;
                        lastTapStart = Time.time;                        
                        }
                        break;
                    // While a press is held, duration counts from its Began time: began at 2.0 and
                    // stationary at 2.5 gives 0.5. Until the first Stationary or Moved phase, it
                    // keeps the previous press's value.
                    case TouchPhase.Stationary:
                         if(isTapping)
                                lastTapDuration = Time.time - lastTapStart;
                                break;
                    case TouchPhase.Moved:
                         if(isTapping)
                                lastTapDuration = Time.time - lastTapStart;
                                break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        isTapping = false;
                        break;
                                    
                }
            }
            
        }

        float lastTapStart;

        /// <summary>
        /// Returns true if any raycaster of the current EventSystem hits something at the point.
        /// The static list is cleared and reused instead of allocating a new list per call.
        /// </summary>
        public bool PointIsOverUI(int x, int y)
        {
            PointerEventData pointer = new PointerEventData(EventSystem.current);
            pointer.position = new Vector2(x, y);
            
		    tempRaycastResults.Clear();
		    EventSystem.current.RaycastAll(pointer, tempRaycastResults);
		    return tempRaycastResults.Count > 0;
        }
        
       static List<RaycastResult> tempRaycastResults = new List<RaycastResult>();
    }
