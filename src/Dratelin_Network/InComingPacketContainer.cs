using System.Collections.Generic;

namespace Dratelin_Network
{
    /// <summary>
    /// Received UDP packets and their acknowledgements.
    /// </summary>
    [System.Serializable]
    public struct InComingPacketContainer
    {
        public Queue<DratelinNetEvent_UDP> PkgReveived_Queue;
        public Queue<DratelinNetEvent_UDP> received_Ack;
    }
}
