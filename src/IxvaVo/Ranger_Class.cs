/*
 * Set_Default_Values stores the owning GlobalUser and replaces jump and dash with new
 * default-valued structs; _Update has an empty body.
 */
using Dratelin_Network;
using UnityEngine;

namespace IxvaVo
{
    public class Ranger_Class : MonoBehaviour
    {
        [SerializeField] public GameClassTemplate RANGER_CLASS_DATA;


        public GlobalUser thisGlobalUser;

        public Ability_Dash dash;
        public Ability_Jump jump;
        public void Set_Default_Values(GlobalUser globalUser)
        {
            thisGlobalUser = globalUser;
            jump = new Ability_Jump();
            dash = new Ability_Dash();
        }

        public void _Update()
        {
        }
    }
}
