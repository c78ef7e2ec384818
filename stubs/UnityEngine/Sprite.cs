// Stand-in of the Unity engine: an image asset; nothing is drawn here.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
