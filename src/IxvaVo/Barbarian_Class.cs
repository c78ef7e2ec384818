/*
 * Links keyboard input to the Rage ability. Set_Default_Values must run first: it stores the
 * GlobalUser and builds rage with that user's animator and BARBARIAN_CLASS_DATA's class name,
 * which Rage's Cast requires to be Barbarian. Key input starts a cast, Run_Current_Action_Update
 * ticks it once per call until it ends, and IsCasting reports whether it runs.
 */
using Dratelin_Network;
using UnityEngine;

namespace IxvaVo
{
    public class Barbarian_Class : MonoBehaviour
    {
        public GameClassTemplate BARBARIAN_CLASS_DATA;


        public Ability_Rage rage;
        public Ability_Jump jump;
        public GlobalUser thisGlobalUser;
        /// <summary>
        /// Ability_Rage is a struct, so storing rage here boxes a copy; only its name is read, and
        /// the rage field itself is advanced.
        /// </summary>
        public iAbility_Action current_action;

        public void Set_Default_Values(GlobalUser globalUser)
        {
            thisGlobalUser = globalUser;
            rage = new Ability_Rage();
             rage.Set_Default_Values(globalUser.animator, BARBARIAN_CLASS_DATA.className);
        }

        public bool IsCasting()
        {
            if (current_action != null)
            {
            if (current_action.Get_Name() == iAbility_Action_Name.Rage)
            {
                if (rage.isCasting)
                {
                   return true;
                }
            }
            }
            else
            {
                return false;
            }
            return false;
            
        }


        public void Get_Current_Abilities_From_KeyBoard_InPut()
        {
            // Ability slot 0's key starts Rage only while Left Shift is up and no Rage cast is
            // running.
            if (Input.GetKeyDown(BARBARIAN_CLASS_DATA.Abilities[0].Click(OPERATION_NAME: "Rage")) && !Input.GetKey(KeyCode.LeftShift) && rage.isCasting == false)
            {
                current_action = rage;
                rage.Cast();

            }
            if (Input.GetKeyDown(BARBARIAN_CLASS_DATA.Abilities[1].Click(OPERATION_NAME: "Unarmored Defense")) && !Input.GetKey(KeyCode.LeftShift) && current_action != null)
            {
                Debug.Log($"Adding Cancelation Token For{current_action.Get_Name()} to transition into Unarmored Defense!");



            }
        }

        public void Run_Current_Action_Update()
        {

            if (current_action != null)
            {
                if (current_action.Get_Name() == iAbility_Action_Name.Rage)
                {
                    rage.Update();
                    // Rage.Update adds 50 per call from 0, so the 22nd call sees 1050, passes the
                    // 1000 length and clears isCasting, ending the action here.
                    if (!rage.isCasting)
                    {
                        current_action = null;
                    }
                }
            }
            
        }


    }
}
