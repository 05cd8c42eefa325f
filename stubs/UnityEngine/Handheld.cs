// Stand-in for UnityEngine's Handheld movie player: nothing is shown, the movie is logged.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode { CancelOnInput }

    public class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie: " + path + " (" + controlMode + ")");
            return true;
        }
    }
}
