using Dratelin_Network;
using Dratelin_Network.Utility;
using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// Moves its entity to each UDP SnapShot sent for the entity's ID, until stopUpdating.
    /// </summary>
    [System.Serializable]
    public class Entity_Network_Listener
    {
        [ReadOnly_Utility] public bool stopUpdating;

        Entity thisEntity;
        bool isListening;

        /// <summary>
        /// Starting again clears stopUpdating and does not listen twice; with no network component
        /// nothing is listened to.
        /// </summary>
        public void Set_Default_Values(Entity entity)
        {
            thisEntity = entity;
            stopUpdating = false;
            if (isListening || Dratelin_Net._Script == null)
            {
                return;
            }
            Dratelin_Net._Script.udpComponnet.OnDratelinNetworkMessageReceived += UDP_Listener;
            isListening = true;
        }

        void UDP_Listener(string event_name, DratelinNetEvent_UDP e)
        {
            if (event_name != "SnapShot" || stopUpdating || thisEntity == null || e.data()["_id"]?.str != thisEntity.IdentityData.ID)
            {
                return;
            }
            DratelinNet_JSON_Data pos = e.data()["pos"];
            DratelinNet_JSON_Data rot = e.data()["rot"];
            thisEntity.transform.SetPositionAndRotation(new Vector3(pos[0].f, pos[1].f, pos[2].f), Quaternion.Euler(rot[0].f, rot[1].f, rot[2].f));
        }
    }
}
