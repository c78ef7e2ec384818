namespace Dratelin_Network
{
    /// <summary>
    /// A TCP request that carries only its event name.
    /// </summary>
    [System.Serializable]
    public class GameClient_Data_Download_REQUEST
    {
        public string event_name;
    }
}
