/*
 * Arranges a set of images as a swipe-driven carousel. A single value, alpha, clamped to 0..1,
 * stands for the slider position. Each frame it moves with the horizontal swipe or, when idle,
 * with inertia or a magnetic pull toward the nearest image step. Each image adds a fixed offset to
 * alpha, and three curves turn the result into horizontal position, scale and draw order.
 * Subclasses hook per-image work through the two empty virtual methods.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class imageSliderEffect : MonoBehaviour {

	[Header("main behaviour")]
	public AnimationCurve positionCurve;
	public AnimationCurve zoomCurve;
	public AnimationCurve orderFactor;


	[Tooltip("misure in pixel dello schermo di riferimento per il calcolo della scala, non supporta cambi di proporzioni")]
	[Header("Swipe Parameters")]
	public Vector2 referencePixelSize;
	public float swipeFieldWidth = 300;
	public float imageProportionToHeight = .2f;
	public float rotationSensibility = 1;

	private float screenRateFactor;

	public float scaleFixFactor;
	private float adjustedSwipeFieldWidth;

	public Image[] imgset;
	[SerializeField] protected float alpha;
	protected float lastFrameAlpha;
	protected float alphaStep = 1;
    private Dictionary<Image, float> alphaoff = new Dictionary<Image, float>();

	public CatchSwipe inputSource;

	[Header("inertia Parameters")]
	public bool useInertia;
	public float inertialDampening = .9f;
	public float inertiaPersistenceFactor = 10; // the bigger the stronger
	protected float inertia;

	[Header("Magnetizaiton Parameters")]
	public bool doMagnetize = true; // non supporta inertia
	public float magnetizationMaxForceFactor = 0.9f;
	public float magnetizationRangeAlphaStepFraction = .25f;
	protected float magneticForce;

	public virtual void Awake(){
		alphaInitialization();
		// Inertia and magnetization are exclusive; enabling inertia switches magnetization off
		// before the first frame.
		if(useInertia){doMagnetize = false;}
	}


	public virtual void Start () {
		foreach(Image img in imgset){
			imageSpecificInitializations(img);
		}
		refreshImages();
	}
	

	protected virtual void Update () {
		updateAlpha();
		updateInertia();
		updateMagnetization();

		if(Mathf.Abs(lastFrameAlpha - alpha) > 0.001f){
			// only update images if the shift on the model is quite big
			refreshImages();
		}
		
		lastFrameAlpha = alpha;
	}

	protected virtual void alphaInitialization(){
		alpha = 1;
		if(imgset.Length > 1){
			// The steps split 0..1 evenly, so five images give an alphaStep of 0.25; with one
			// image the step stays 1.
			alphaStep = 1/(imgset.Length-1f);
		}

        // Offsets are centred on zero: five images get -0.5, -0.25, 0, 0.25 and 0.5, so at alpha 1
        // the first image evaluates the curves at 0.5 and the last at 1.5.
        float runningOff = (-1f * (imgset.Length - 1f) * alphaStep) / 2f;
        alphaoff.Clear();
        foreach (Image img in imgset) {
            alphaoff.Add(img, runningOff);
            runningOff += alphaStep;
        }
		lastFrameAlpha = alpha;
	}

	protected virtual void updateAlpha(){
		// Any non-zero swipe drives alpha directly; with no swipe, the stored inertia and magnetic
		// force move it instead, and clamping keeps the result within 0..1.
		alpha = Mathf.Clamp(alpha + ((Mathf.Abs(inputSource.NetSwipe.x) > 0)? inputSource.NetSwipe.x * rotationSensibility : inertia + magneticForce) , 0, 1);
	}

	protected virtual void updateInertia(){
		if(useInertia){
			inertia = (Mathf.Abs(inputSource.NetSwipe.x) > 0)? inputSource.NetSwipe.x * rotationSensibility : inertialDampening * inertia;

			// Inertia below rotationSensibility / inertiaPersistenceFactor is zeroed; with the
			// defaults 1 and 10, anything under 0.1 stops.
			if(Mathf.Abs(inertia)<rotationSensibility/inertiaPersistenceFactor)inertia=0;
		}
	}

	protected virtual void updateMagnetization(){
		if(Mathf.Abs(inputSource.NetSwipe.x) <= 0.001 && doMagnetize){
			// stepOffset is how far alpha lies past the previous step; with alphaStep 0.25 and
			// alpha 0.3 it is 0.05.
			float stepOffset = alpha%alphaStep;

			// The force applies only within magnetizationRangeAlphaStepFraction of a step; between
			// those bands magneticForce keeps its previous value. With alpha 0.3 and step 0.25,
			// 0.05 is below 0.0625 and below rotationSensibility 1, so the force is -0.05, which
			// lands alpha on 0.25 next frame.
			if(stepOffset < magnetizationRangeAlphaStepFraction*alphaStep){
				if(stepOffset <rotationSensibility){
					magneticForce = -stepOffset;
				}else{
					magneticForce = -stepOffset*magnetizationMaxForceFactor;
				}

			}else if(stepOffset > alphaStep * (1-magnetizationRangeAlphaStepFraction)){
				// This is the mirror case near the next step: the force is the remaining distance
				// upward, scaled by magnetizationMaxForceFactor only when that distance is not
				// below rotationSensibility.
				if((alphaStep-stepOffset)<rotationSensibility){
					magneticForce = (alphaStep-stepOffset);
				}else{
					magneticForce = (alphaStep-stepOffset)*magnetizationMaxForceFactor;
				}

			}
		}
	}

	protected virtual void refreshImages(){
		List<KeyValuePair<Image, float>> pairs= new List<KeyValuePair<Image, float>>();
		foreach(Image img in imgset){
			
			float position = positionCurve.Evaluate(alpha + alphaoff[img]);
			// A position of 0 maps to -swipeFieldWidth/2 and 1 maps to +swipeFieldWidth/2; with
			// width 300, a position of 0.5 sits at x 0.
			img.rectTransform.localPosition = Vector3.right * (position * swipeFieldWidth - swipeFieldWidth/2f);
			// Scale is evaluated from the mapped position, not from alpha plus offset.
			img.rectTransform.localScale = Vector3.one * zoomCurve.Evaluate(position) * scaleFixFactor;
			
			pairs.Add(new KeyValuePair<Image, float>(img, orderFactor.Evaluate(alpha + alphaoff[img])));
				
			imageSpecificActions(position, img);
		}
		
		// Sorting ascending and moving each image to the last sibling in turn leaves the highest
		// orderFactor drawn on top.
		var pairsSorted = pairs.OrderBy(kvp => kvp.Value);
		
		foreach(KeyValuePair<Image, float> pair in pairsSorted){
			pair.Key.rectTransform.SetAsLastSibling();
		}
	}

	protected virtual void imageSpecificActions(float transformedPosition, Image img){
		// called by the images manipulation loop
	}

	protected virtual void imageSpecificInitializations(Image img){
		// called once in the start function of the imageSlider
	}
}
