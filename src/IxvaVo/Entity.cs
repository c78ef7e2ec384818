using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// A user or NPC in the world: its identity data and its listener for server snapshots.
    /// </summary>
    public class Entity : MonoBehaviour
    {
        public Entity_Identity_Data IdentityData;
        public GlobalUser thisGlobalUser;
        public Entity_Network_Listener _Network_Listener;

        public void Initialize_Network_Listener()
        {
            _Network_Listener.Set_Default_Values(this);
        }
    }
}
