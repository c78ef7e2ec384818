using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// An ability slot of a class template and the key bound to it.
    /// </summary>
    [System.Serializable]
    public class Ability_Slot
    {
        public KeyCode keyCode;

        /// <summary>
        /// The key that runs the operation in this slot.
        /// </summary>
        public KeyCode Click(string OPERATION_NAME)
        {
            return keyCode;
        }
    }
}
