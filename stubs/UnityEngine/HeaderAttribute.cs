// Stand-in of the Unity engine: an inspector header.
namespace UnityEngine
{
    public sealed class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
