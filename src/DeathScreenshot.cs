/*
 * On its event, waits 0.05 seconds and, with one lane active, captures a screen region around the
 * player into the preview image. The aimed point is shifted by a correction blended between the
 * 4:3 and 16:9 presets by screen aspect.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathScreenshot : EventReactionScript{

    [SerializeField]
    private Image screenshotHolder;

    [SerializeField]
    private Vector2 size;

    [UnityEngine.Serialization.FormerlySerializedAs("correction")]
    [SerializeField]
    private Vector3 correction4_3;

	[SerializeField]
	private Vector3 correction16_9;

    [SerializeField]
    private Camera cam;

    public string PlayerObjectName = "Player";

    public override void reaction(object o, eventArgExtend e)
    {
        base.reaction(o, e);

        UniqueCoroutine.executeAfterTime(this, () =>
        {

            if (AlleyDataHolder.currentLanes == 1)
            {
                // Expects e to be a GOEventArg whose object has a child named PlayerObjectName
                // with at least one child; the region is centred on that grandchild's position.
                Vector3 position = cam.WorldToScreenPoint(((e as GOEventArg).gameObjectArg.transform.FindChild(PlayerObjectName).GetChild(0).position) + getCorrection());
                // size is a fraction of the screen: 0.2 by 0.3 on 1920x1080 gives 384x324, shifted
                // back by half its size so it is centred on the point.
                Vector2 sizeMod = new Vector2(size.x * Screen.width, size.y * Screen.height);
                UIScreenShot.loadScreenShotToPreviewShower(screenshotHolder, this, new Rect(new Vector2(position.x - sizeMod.x / 2, position.y - sizeMod.y / 2), sizeMod));
            }
        }, 0.05f);
    }

    private Vector3 getCorrection(){
		float aspectRatio = (float)Screen.width / (float)Screen.height;
		return Vector3.Lerp(correction4_3,correction16_9,UtilityMods.normalized(aspectRatio,4f/3f,16f/9f));
	}



    }
