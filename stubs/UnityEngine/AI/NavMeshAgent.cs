// Stand-in of the Unity engine: the game imports UnityEngine.AI but uses none of it.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}
