using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// Moves the device user's character controller on the ground plane from W A S D (W along +z,
    /// D along +x), facing the way it moves.
    /// </summary>
    [System.Serializable]
    public class Device_User_CharacterController_Movement
    {
        public BODY_MOVEMENT_STATS body_Movement_Stats = new BODY_MOVEMENT_STATS();
        protected GlobalUser thisGlobalUser;

        public void Set_Default_Values(GlobalUser globalUser)
        {
            thisGlobalUser = globalUser;
        }

        /// <summary>
        /// Walks, or runs while Left Shift is held when canRun.
        /// </summary>
        protected void Move_On_Ground(bool canRun)
        {
            Vector3 direction = new Vector3(Axis(KeyCode.D, KeyCode.A), 0, Axis(KeyCode.W, KeyCode.S)).normalized;
            if (direction.magnitude == 0)
            {
                return;
            }
            float speed = canRun && Input.GetKey(KeyCode.LeftShift) ? body_Movement_Stats.run_Speed : body_Movement_Stats.walk_Speed;
            thisGlobalUser.characterController.Move(direction * (speed * Time.deltaTime));
            thisGlobalUser.transform.rotation = Quaternion.Euler(0, Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg, 0);
        }

        static float Axis(KeyCode positive, KeyCode negative)
        {
            return (Input.GetKey(positive) ? 1 : 0) - (Input.GetKey(negative) ? 1 : 0);
        }
    }
}
