// Stand-in of the Unity engine: the game names it but calls nothing on it.
namespace UnityEngine
{
    public static class Random
    {
    }
}
