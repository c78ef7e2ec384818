namespace Dratelin_Network
{
    /// <summary>
    /// A message received on the TCP connection.
    /// </summary>
    public class DratelinNetEvent_TCP : DratelinNetEvent
    {
        public DratelinNetEvent_TCP(string rawData) : base(rawData)
        {
        }
    }
}
