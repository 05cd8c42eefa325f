// Stand-in for UnityEngine's Texture2D, TextureFormat and Sprite: sizes only, no pixels.
namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public sealed class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        /// Would copy screen pixels into the texture; no pixels are kept here.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }

        /// A sprite over a part of a texture; `Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero)` makes a blank placeholder.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.name = "";
            s.rect = rect;
            return s;
        }
    }
}
