/*
 * Captures the rendered screen into a texture and shows it as a sprite on an Image. The instance
 * method fills its own Image with the full screen. The static overload lets any MonoBehaviour run
 * the capture for another Image and area.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Script that allows to take a screenshot and show it on a image
/// </summary>
[RequireComponent(typeof(Image))]
public class UIScreenShot : MonoBehaviour {
    [SerializeField]
    private Image previewShower;

    private void Reset()
    {
        previewShower = GetComponent<Image>();
    }

    public void loadScreenShotToPreviewShower()
    {
        StartCoroutine(TakeScreenshotAndLoad(previewShower, new Rect(0,0,Screen.width,Screen.height)));
    }

    static IEnumerator TakeScreenshotAndLoad(Image previewShower,Rect targetArea)
    {
        // ReadPixels needs the finished frame, so the capture waits for end of frame.
        yield return new WaitForEndOfFrame();        
        Texture2D lastScreenshotCaptured = new Texture2D((int)targetArea.width, (int)targetArea.height, TextureFormat.RGB24, false);
        // The texture is sized to targetArea, so a full-screen rect fills it exactly from its
        // corner.
        lastScreenshotCaptured.ReadPixels(targetArea, 0, 0);
        // Apply uploads the pixels that were read; without it the sprite would show the texture's
        // earlier contents.
        lastScreenshotCaptured.Apply();
        // A pivot of 0,0 puts the sprite's origin at its bottom-left corner.
        Sprite spriteScreenShot = Sprite.Create(lastScreenshotCaptured, new Rect(0.0f, 0.0f, lastScreenshotCaptured.width, lastScreenshotCaptured.height),  new Vector2(0.0f,0.0f));
        previewShower.sprite = spriteScreenShot;
        
    }

    /// <summary>
    /// Takes a screenshot and displays it on passed image
    /// </summary>
    public static void loadScreenShotToPreviewShower(Image shower,MonoBehaviour source, Rect targetArea)
    {
        source.StartCoroutine(TakeScreenshotAndLoad(shower,targetArea));
    }
}
