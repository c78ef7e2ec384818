// Stand-in of the Unity engine: the running player's settings.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
    }
}
