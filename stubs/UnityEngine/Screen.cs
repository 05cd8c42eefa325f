// Stand-in for UnityEngine's Screen and Resolution: a 1920x1080 screen unless the driver sets another size.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        internal static void Set(int w, int h) { width = w; height = h; }
    }
}
