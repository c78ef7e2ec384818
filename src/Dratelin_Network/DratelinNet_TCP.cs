/*
 * Keeps a single TCP connection to the game server. Connect opens it and hands Dratelin_Net a line
 * reader, which passes each received line to Raise; Raise wraps the line in a DratelinNetEvent_TCP
 * and raises it to subscribers of OnDratelinNetworkMessageReceived. Send writes each packet as one
 * JSON line.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// The TCP connection: one JSON message per line each way.
    /// </summary>
    [Serializable]
    public class DratelinNet_TCP
    {
        public event Action<string, DratelinNetEvent_TCP> OnDratelinNetworkMessageReceived;

        TcpClient client;
        StreamWriter writer;

        internal bool Connect(string address, int port, SynchronizationContext loop)
        {
            try
            {
                client = new TcpClient();
                // Waits at most 2000 ms. A timeout or a failed connect leaves client and writer
                // null, so later Sends are dropped.
                if (!client.ConnectAsync(address, port).Wait(2000))
                {
                    Close();
                    return false;
                }
            }
            catch (Exception)
            {
                Close();
                return false;
            }
            NetworkStream stream = client.GetStream();
            // AutoFlush sends each line at once, and "\n" fixes the line ending whatever the
            // platform's default.
            writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            var reader = new StreamReader(stream);
            Dratelin_Net.Start_Reader(reader.ReadLine, Raise, loop);
            return true;
        }

        /// <summary>
        /// Dropped when there is no connection.
        /// </summary>
        public void Send(object packet)
        {
            try
            {
                writer?.WriteLine(JsonUtility.ToJson(packet));
            }
            catch (IOException)
            {
                // Only the writer is dropped after a failed write; the client stays open until
                // Close.
                writer = null;
            }
        }

        void Raise(string rawData)
        {
            Dratelin_Net.Raise(new DratelinNetEvent_TCP(rawData), OnDratelinNetworkMessageReceived);
        }

        /// <summary>
        /// Can be called again or before Connect, because null fields are skipped.
        /// </summary>
        internal void Close()
        {
            client?.Close();
            client = null;
            writer = null;
        }
    }
}
