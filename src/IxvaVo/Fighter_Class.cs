/*
 * Set_Default_Values stores the owning GlobalUser, which _Update needs, since it forwards each
 * call to that user's heavy-movement controller Move.
 */
using Dratelin_Network;
using UnityEngine;

namespace IxvaVo
{
    public class Fighter_Class : MonoBehaviour
    {
        [SerializeField] public GameClassTemplate FIGHTER_CLASS_DATA;

        public GlobalUser thisGlobalUser;
        public void Set_Default_Values(GlobalUser globalUser)
        {
            thisGlobalUser = globalUser;
        }

        public void _Update()
        {
            thisGlobalUser.device_User_CharacterController_Heavy_Movement.Move();
        }
    }
}
