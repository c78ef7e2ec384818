// Stand-in of the Unity engine: inspector spacing.
namespace UnityEngine
{
    public sealed class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}
