namespace IxvaVo
{
    /// <summary>
    /// Movement that walks and runs.
    /// </summary>
    [System.Serializable]
    public class Device_User_CharacterController_Free_Movement : Device_User_CharacterController_Movement
    {
        public void Move()
        {
            Move_On_Ground(true);
        }
    }
}
