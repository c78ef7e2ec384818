using System.Collections.Generic;

namespace Dratelin_Network
{
    /// <summary>
    /// A batch of input packets sent together.
    /// </summary>
    [System.Serializable]
    public struct DratelinNet_DeviceUser_Inputs
    {
        public Queue<DratelinNet_UDP_GlobalUserInput_Packet> inputs;
    }
}
