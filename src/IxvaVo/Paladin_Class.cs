/*
 * Holds a class template asset and a GlobalUser reference; Set_Default_Values has an empty body.
 */
using Dratelin_Network;
using UnityEngine;

namespace IxvaVo
{ 
    public class Paladin_Class : MonoBehaviour
    {
        [SerializeField] public GameClassTemplate PALADIN_CLASS_DATA;


        public GlobalUser thisGlobalUser;
        public void Set_Default_Values()
        {
        }
    }
}
