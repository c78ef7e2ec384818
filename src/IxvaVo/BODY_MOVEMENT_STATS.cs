/*
 * Serializable movement tuning values, spaced apart in the Inspector: turn and speed smoothing
 * times marked ReadOnly_Utility, plus editable walk speed, run speed and jump height.
 */
using Dratelin_Network.Utility;
using UnityEngine;

namespace IxvaVo
{
    [System.Serializable]
    public class BODY_MOVEMENT_STATS
    {
        [Space(10)]
        [ReadOnly_Utility]
        public float turn_SmoothTime = 0.2f;
        [Space(10)]
        [ReadOnly_Utility]
        public float speed_SmoothTime = 0.1f;
        [Space(10)]
        public float walk_Speed = 1.5f;
        [Space(10)]
        public float run_Speed = 4.0f;
        [Space(10)]
        public float jumpHeight = 50;
    }
}
