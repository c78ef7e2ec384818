namespace IxvaVo
{
    /// <summary>
    /// Movement of heavy classes: it walks and never runs.
    /// </summary>
    [System.Serializable]
    public class Device_User_CharacterController_Heavy_Movement : Device_User_CharacterController_Movement
    {
        public void Move()
        {
            Move_On_Ground(false);
        }
    }
}
