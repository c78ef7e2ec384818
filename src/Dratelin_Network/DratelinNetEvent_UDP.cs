namespace Dratelin_Network
{
    /// <summary>
    /// A datagram received on the UDP socket.
    /// </summary>
    public class DratelinNetEvent_UDP : DratelinNetEvent
    {
        public DratelinNetEvent_UDP(string rawData) : base(rawData)
        {
        }
    }
}
