using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// The device user's aim, on the camera beside NetworkCamera.
    /// </summary>
    public class Aim : MonoBehaviour
    {
        public GlobalUser thisGlobalUser;

        public void Set_Default_Values(GlobalUser globalUser)
        {
            thisGlobalUser = globalUser;
        }
    }
}
