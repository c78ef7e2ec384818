using Dratelin_Network;

namespace IxvaVo
{
    /// <summary>
    /// Reads the device user's keys each frame: moves the character by its class, runs a
    /// Barbarian's abilities, and hands the frame's input packet to the network manager.
    /// </summary>
    [System.Serializable]
    public class Device_User_KeyBoard_Mouse_Input
    {
        GlobalUser thisGlobalUser;
        public DratelinNet_UDP_GlobalUserInput_Packet inputCache;

        public void Set_Default_Values(GlobalUser globalUser)
        {
            thisGlobalUser = globalUser;
            inputCache = new DratelinNet_UDP_GlobalUserInput_Packet();
        }

        public void Update_Device_User_Input()
        {
            GameClassName className = thisGlobalUser._Entity.IdentityData.Character.Identity.CLASS;
            if (className == GameClassName.Fighter)
            {
                thisGlobalUser._Fighter_Class._Update();
            }
            else
            {
                thisGlobalUser.device_User_CharacterController_Free_Movement.Move();
            }
            if (className == GameClassName.Barbarian)
            {
                thisGlobalUser._Barbarian_Class.Get_Current_Abilities_From_KeyBoard_InPut();
                thisGlobalUser._Barbarian_Class.Run_Current_Action_Update();
            }

            thisGlobalUser.deviceUser_Network_Packets_Emitter.Add_Current_Emittable_Transform_Position_Packet(thisGlobalUser.transform.position);
            thisGlobalUser.deviceUser_Network_Packets_Emitter.Add_Current_Emittable_Transform_Rotation_Packet(thisGlobalUser.transform.eulerAngles);
            thisGlobalUser._Network_Manager.Emit_Unreliably_UserInput(inputCache);
            // Queued packets keep their values; the next frame writes a new one.
            inputCache = new DratelinNet_UDP_GlobalUserInput_Packet();
        }
    }
}
