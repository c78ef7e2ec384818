namespace Dratelin_Network
{
    /// <summary>
    /// One frame of the device user's input; the network manager stamps the rest before sending.
    /// </summary>
    [System.Serializable]
    public class DratelinNet_UDP_GlobalUserInput_Packet
    {
        public string _id;
        public string event_name;
        public string data_type;
        public int ZNo;
        public int SNo;
        public int AckNo;
        public float SeqNo;
        public int PkgSz;
        public float[] pos = new float[3];
        public float[] rot = new float[3];
        public int[] abilities = new int[1];
    }
}
