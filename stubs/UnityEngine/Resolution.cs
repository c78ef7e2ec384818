// Stand-in of the Unity engine: a display mode.
namespace UnityEngine
{
    public struct Resolution
    {
        public int refreshRate;
    }
}
