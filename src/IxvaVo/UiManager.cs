using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// Scene singleton that shows the device user's HUD once the device user spawns.
    /// </summary>
    public class UiManager : MonoBehaviour
    {
        public static UiManager _Script;
        public GameObject HUD;

        private void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                enabled = false;
            }
        }

        public void _Start()
        {
            HUD.SetActive(true);
        }
    }
}
