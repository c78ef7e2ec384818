using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// The device user's camera; its holder is the user's child, so it follows the body.
    /// </summary>
    public class NetworkCamera : MonoBehaviour
    {
        public GlobalUser thisGlobalUser;

        public void Set_Default_Values(GlobalUser globalUser)
        {
            thisGlobalUser = globalUser;
        }
    }
}
