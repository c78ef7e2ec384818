using System;
using IxvaVo;

/// <summary>
/// What the start is told: the signed-in user (the sign-in service's stand-in), the class, and
/// the game server's address and ports, from arguments or the environment.
/// </summary>
public class Scene_Settings
{
    public const int Default_Tcp_Port = 26950;
    public const int Default_Udp_Port = 26951;

    public string userID;
    public string userName;
    public GameClassName className;
    public string serverAddress = Environment.GetEnvironmentVariable("GAME_SERVER_ADDRESS") ?? "127.0.0.1";
    public int tcpPort = Port("GAME_SERVER_TCP_PORT", Default_Tcp_Port);
    public int udpPort = Port("GAME_SERVER_UDP_PORT", Default_Udp_Port);

    public bool isSignedIn => userID != null;

    static int Port(string variable, int defaultPort)
    {
        string value = Environment.GetEnvironmentVariable(variable);
        return value == null ? defaultPort : int.Parse(value);
    }

    /// <summary>
    /// --user ID NAME, --class NAME, --server ADDRESS, --tcp-port N, --udp-port N.
    /// </summary>
    public static Scene_Settings From_Arguments(string[] args)
    {
        var settings = new Scene_Settings();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--user":
                    settings.userID = args[++i];
                    settings.userName = args[++i];
                    break;
                case "--class":
                    settings.className = Enum.Parse<GameClassName>(args[++i], true);
                    break;
                case "--server":
                    settings.serverAddress = args[++i];
                    break;
                case "--tcp-port":
                    settings.tcpPort = int.Parse(args[++i]);
                    break;
                case "--udp-port":
                    settings.udpPort = int.Parse(args[++i]);
                    break;
                default:
                    throw new ArgumentException("unknown argument " + args[i]);
            }
        }
        return settings;
    }
}
