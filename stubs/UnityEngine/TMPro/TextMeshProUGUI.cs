// Stand-in of the engine's TextMesh Pro package: the game imports TMPro but uses none of it.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
    }
}
