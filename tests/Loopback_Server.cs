/*
 * Stands in for the game server on free loopback ports. Two background tasks receive the game's
 * TCP lines and UDP datagrams into thread-safe queues, which tests poll while stepping frames.
 * Settings hands the chosen ports to the game. Send blocks until the game has connected over TCP,
 * and Send_Udp can only answer after a datagram has arrived.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

/// <summary>
/// The test's own game server on free loopback ports: keeps what the game sends and sends what
/// the test says.
/// </summary>
public sealed class Loopback_Server : IDisposable
{
    /// <summary>
    /// Port 0 lets the operating system pick a free port, which Settings reads back after Start.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
    /// <summary>
    /// Completed once the game's TCP connection is accepted. Send waits on Task.Result, so a Send
    /// made earlier blocks until then.
    /// </summary>
    readonly TaskCompletionSource<StreamWriter> writer = new TaskCompletionSource<StreamWriter>();
    public readonly ConcurrentQueue<string> tcpLines = new ConcurrentQueue<string>();
    public readonly ConcurrentQueue<string> datagrams = new ConcurrentQueue<string>();
    IPEndPoint gameUdpAddress;

    public Loopback_Server()
    {
        listener.Start();
        Task.Run(() =>
        {
            // Only one client is ever accepted.
            TcpClient client = listener.AcceptTcpClient();
            writer.SetResult(new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" });
            var reader = new StreamReader(client.GetStream());
            // ReadLine returns null once the game closes its side, which ends this loop.
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                tcpLines.Enqueue(line);
            }
        });
        Task.Run(() =>
        {
            while (true)
            {
                IPEndPoint from = null;
                string datagram = Encoding.UTF8.GetString(udp.Receive(ref from));
                // The sender of the latest datagram becomes the address Send_Udp replies to.
                gameUdpAddress = from;
                datagrams.Enqueue(datagram);
            }
        });
    }

    public Scene_Settings Settings(string userID = "u1", string userName = "Alice") => new Scene_Settings
    {
        userID = userID,
        userName = userName,
        tcpPort = ((IPEndPoint)listener.LocalEndpoint).Port,
        udpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port
    };

    public bool Heard_Udp => gameUdpAddress != null;

    /// <summary>
    /// Parses every line received so far and returns the first whose request field matches, or null
    /// if none does. JObject.Parse throws on a line that is not a JSON object.
    /// </summary>
    public JObject Request(string request) => tcpLines.Select(JObject.Parse).FirstOrDefault(m => (string)m["request"] == request);

    public void Send(string line) => writer.Task.Result.WriteLine(line);

    public void Send_Udp(string datagram)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(datagram);
        udp.Send(bytes, bytes.Length, gameUdpAddress);
    }

    /// <summary>
    /// Stopping the listener and closing the UDP socket make the blocking accept and receive calls
    /// fail, which ends the background loops.
    /// </summary>
    public void Dispose()
    {
        listener.Stop();
        udp.Close();
    }
}
