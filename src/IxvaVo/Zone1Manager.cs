using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// Scene singleton of zone 1 with the quest it is on.
    /// </summary>
    public class Zone1Manager : MonoBehaviour
    {
        public static Zone1Manager _Script;
        public string currentQuestID;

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
    }
}
