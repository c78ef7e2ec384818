// Stand-in of the Unity engine: the display, a 60 Hz one.
namespace UnityEngine
{
    public static class Screen
    {
        public static Resolution currentResolution => new Resolution { refreshRate = 60 };
    }
}
