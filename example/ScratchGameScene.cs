public static partial class Scenes
{
    static void SkinShowOff() { }
}
