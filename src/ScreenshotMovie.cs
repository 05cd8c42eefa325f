/*
 * Records a frame sequence. Start fixes the game clock to frameRate through Time.captureFramerate
 * and creates a fresh output folder. Every Update then saves a PNG named by frame count, upscaled
 * by sizeMultiplier.
 */
using UnityEngine;
using System.IO;

public class ScreenshotMovie : MonoBehaviour
{
    public string folder = "ScreenshotMovieOutput";

    public int frameRate = 25;

    public int sizeMultiplier = 1;

    private string realFolder = string.Empty;

    // Use this for initialization
    void Start()
    {
        Time.captureFramerate = frameRate;

        //create the screen shot folder
        realFolder = folder;

        realFolder = Directory.GetCurrentDirectory() + "/" + realFolder;

        int counter = 1;
        // Retries use folder plus a counter (folder1, folder2, ...) as a path relative to the
        // current directory.
        while (Directory.Exists(realFolder))
        {
            realFolder = folder + counter;
            counter++;
        }

        System.IO.Directory.CreateDirectory(realFolder);
    }

    // Update is called once per frame
    void Update()
    {
        string name = string.Format("{0}/shot {1:D04}.png", realFolder, Time.frameCount);
        Application.CaptureScreenshot(name, sizeMultiplier);
    }
}
