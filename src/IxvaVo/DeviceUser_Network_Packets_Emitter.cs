/*
 * Copies a transform's position and rotation into the owning GlobalUser's input cache. Position is
 * copied unrounded and rotation is rounded to three decimals. Set_Default_Values must run first to
 * link the GlobalUser, since both copy methods write through that reference.
 */
using UnityEngine;
using Dratelin_Network.Utility;

namespace IxvaVo
{
    [System.Serializable]
    public struct DeviceUser_Network_Packets_Emitter
    {
        /// <summary>
        /// Set only by Set_Default_Values; both copy methods dereference it, so they need that call
        /// to have happened first.
        /// </summary>
        GlobalUser thisGlobalUser;
        [Space(10f)]
        [Header("Position Data")]
        [ReadOnly_Utility]
        public Vector3 _RoundedPosition;
        [ReadOnly_Utility]
        public Vector3 _RoundedRotation;
        [ReadOnly_Utility]
        public Vector3 cachePosition;
        [ReadOnly_Utility]
        public bool isIdling;
        [ReadOnly_Utility]
        public float idleTimer;

        [ReadOnly_Utility]
        public bool is_Device_User_Postion_Correction_Required;

        /// <summary>
        /// Because this is a struct, the value stored on the GlobalUser is a copy taken after
        /// thisGlobalUser is set; later changes to the caller's own instance do not reach that
        /// copy.
        /// </summary>
        public void Set_Default_Values(GlobalUser globalUser)
        {

            thisGlobalUser = globalUser;

            thisGlobalUser.deviceUser_Network_Packets_Emitter = this;
        }

        public void Add_Current_Emittable_Transform_Position_Packet(Vector3 transformPositionVector)
        {

            // Values are copied as given, and the pos array must already hold at least three
            // elements.
            thisGlobalUser.device_User_KeyBoard_Mouse_Input.inputCache.pos[0] = transformPositionVector.x;
            thisGlobalUser.device_User_KeyBoard_Mouse_Input.inputCache.pos[1] = transformPositionVector.y;
            thisGlobalUser.device_User_KeyBoard_Mouse_Input.inputCache.pos[2] = transformPositionVector.z;
        }

        public void Add_Current_Emittable_Transform_Rotation_Packet(Vector3 transformRotationVector)
        {

            // Round to three decimals: 12.34567 × 1000 = 12345.67, which rounds to 12346, and
            // dividing by 1000 gives 12.346.
            thisGlobalUser.device_User_KeyBoard_Mouse_Input.inputCache.rot[0] = Mathf.Round(transformRotationVector.x * 1000) / 1000;
            thisGlobalUser.device_User_KeyBoard_Mouse_Input.inputCache.rot[1] = Mathf.Round(transformRotationVector.y * 1000) / 1000;
            thisGlobalUser.device_User_KeyBoard_Mouse_Input.inputCache.rot[2] = Mathf.Round(transformRotationVector.z * 1000) / 1000;

            
        }
    }
}
