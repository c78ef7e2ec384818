using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// The UDP socket towards the server: one JSON message per datagram each way.
    /// </summary>
    [Serializable]
    public class DratelinNet_UDP
    {
        public event Action<string, DratelinNetEvent_UDP> OnDratelinNetworkMessageReceived;

        UdpClient client;

        internal bool Connect(string address, int port, SynchronizationContext loop)
        {
            try
            {
                client = new UdpClient();
                client.Connect(address, port);
            }
            catch (Exception)
            {
                Close();
                return false;
            }
            Dratelin_Net.Start_Reader(Receive, Raise, loop);
            return true;
        }

        string Receive()
        {
            while (true)
            {
                try
                {
                    IPEndPoint from = null;
                    return Encoding.UTF8.GetString(client.Receive(ref from));
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionRefused || e.SocketErrorCode == SocketError.ConnectionReset)
                {
                    // The server was not listening for a datagram; later ones may reach it.
                }
            }
        }

        /// <summary>
        /// Dropped when there is no socket.
        /// </summary>
        public void Send(object packet)
        {
            byte[] datagram = Encoding.UTF8.GetBytes(JsonUtility.ToJson(packet));
            try
            {
                client?.Send(datagram, datagram.Length);
            }
            catch (SocketException)
            {
                // Unreliable by design: a lost datagram is not sent again.
            }
        }

        void Raise(string rawData)
        {
            Dratelin_Net.Raise(new DratelinNetEvent_UDP(rawData), OnDratelinNetworkMessageReceived);
        }

        internal void Close()
        {
            client?.Close();
            client = null;
        }
    }
}
