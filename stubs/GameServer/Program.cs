// Stand-in of the game server, which these machines lack: a console relay with no game logic.
// It listens on loopback TCP and UDP ports (arguments: TCP port, UDP port), prints each TCP line
// and UDP datagram it receives, marked tcp/udp, and sends each line typed on its standard input
// to every connected TCP client, or, when it begins with "udp ", as a datagram to every UDP
// address it has heard from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class Program
{
    static readonly List<StreamWriter> tcpClients = new List<StreamWriter>();
    static readonly HashSet<IPEndPoint> udpAddresses = new HashSet<IPEndPoint>();

    public static void Main(string[] args)
    {
        int tcpPort = args.Length > 0 ? int.Parse(args[0]) : 26950;
        int udpPort = args.Length > 1 ? int.Parse(args[1]) : 26951;
        var listener = new TcpListener(IPAddress.Loopback, tcpPort);
        listener.Start();
        var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
        Console.WriteLine($"game server stand-in on 127.0.0.1: tcp {tcpPort}, udp {udpPort}");

        Background(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                lock (tcpClients)
                {
                    tcpClients.Add(writer);
                }
                Console.WriteLine("tcp client connected");
                var reader = new StreamReader(client.GetStream());
                Background(() =>
                {
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        Console.WriteLine("tcp " + line);
                    }
                    lock (tcpClients)
                    {
                        tcpClients.Remove(writer);
                    }
                    Console.WriteLine("tcp client left");
                });
            }
        });
        Background(() =>
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] datagram = udp.Receive(ref from);
                lock (udpAddresses)
                {
                    udpAddresses.Add(from);
                }
                Console.WriteLine("udp " + Encoding.UTF8.GetString(datagram));
            }
        });

        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            if (line.StartsWith("udp "))
            {
                byte[] datagram = Encoding.UTF8.GetBytes(line.Substring(4));
                lock (udpAddresses)
                {
                    foreach (IPEndPoint address in udpAddresses)
                    {
                        udp.Send(datagram, datagram.Length, address);
                    }
                }
            }
            else
            {
                lock (tcpClients)
                {
                    tcpClients.ForEach(client => client.WriteLine(line));
                }
            }
        }
    }

    static void Background(ThreadStart work)
    {
        new Thread(() =>
        {
            try
            {
                work();
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
                // A client went away.
            }
        }) { IsBackground = true }.Start();
    }
}
