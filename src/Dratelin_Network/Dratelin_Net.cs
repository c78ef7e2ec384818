using System;
using System.Threading;
using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// Scene singleton that connects to the game server over TCP and UDP; received messages are
    /// raised on the player loop's thread. With no server the game plays on and nothing is sent.
    /// </summary>
    public class Dratelin_Net : MonoBehaviour
    {
        public static Dratelin_Net _Script;

        [Tooltip("The game server's address, set by the scene")]
        public string serverAddress;
        public int tcpPort;
        public int udpPort;

        public DratelinNet_TCP tcpComponent = new DratelinNet_TCP();
        public DratelinNet_UDP udpComponnet = new DratelinNet_UDP();

        private void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                enabled = false;
            }
        }

        private void Start()
        {
            SynchronizationContext loop = SynchronizationContext.Current;
            bool isServerReachable = tcpComponent.Connect(serverAddress, tcpPort, loop) && udpComponnet.Connect(serverAddress, udpPort, loop);
            if (!isServerReachable)
            {
                Debug.Log($"Dratelin_Net: the game server at {serverAddress}:{tcpPort} can't be reached, playing offline");
            }
        }

        /// <summary>
        /// Writes the packet as one JSON line on TCP.
        /// </summary>
        public void Emit(object packet)
        {
            tcpComponent.Send(packet);
        }

        /// <summary>
        /// Reads texts on a background thread until readNext gives null or fails, and raises each
        /// on the loop's thread.
        /// </summary>
        internal static void Start_Reader(Func<string> readNext, Action<string> raise, SynchronizationContext loop)
        {
            new Thread(() =>
            {
                try
                {
                    for (string rawData = readNext(); rawData != null; rawData = readNext())
                    {
                        string message = rawData;
                        loop.Post(_ => raise(message), null);
                    }
                }
                catch (Exception)
                {
                    // The socket was closed.
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Hands a received message to the handlers under its event_name; a text that is not a
        /// message is dropped.
        /// </summary>
        internal static void Raise<T>(T e, Action<string, T> handlers) where T : DratelinNetEvent
        {
            string event_name = e.Event_Name();
            if (event_name == null)
            {
                Debug.Log("Dratelin_Net: dropped a text that is not a message: " + e.RawData);
                return;
            }
            handlers?.Invoke(event_name, e);
        }

        private void OnApplicationQuit()
        {
            tcpComponent.Close();
            udpComponnet.Close();
        }
    }
}
