// Stand-in of the Unity engine: a capsule that moves its transform; nothing collides here.
namespace UnityEngine
{
    public class CharacterController : Component
    {
        public float stepOffset;
        public float radius;
        public float height;
        public Vector3 center;

        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }
}
