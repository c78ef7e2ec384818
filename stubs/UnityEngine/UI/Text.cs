// Stand-in of the Unity engine: a UI text; nothing is drawn here.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
