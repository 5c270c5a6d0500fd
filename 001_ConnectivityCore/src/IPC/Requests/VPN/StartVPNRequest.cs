/*
 * Bundles connection settings, credentials and a log path into one immutable message, each
 * assigned once by the constructor.
 */
using ConnectivityCore.Model;

namespace ConnectivityCore.IPC.Requests.VPN;

public sealed record StartVPNRequest : Message
{
    public StartVPNRequest(
        string ip,
        int port,
        int timeout,
        NetworkVPNProtocol protocol,
        string guiVersion,
        string username,
        string password,
        string logFile)
    {
        IP = ip;
        Port = port;
        Timeout = timeout;
        Protocol = protocol;
        GUIVersion = guiVersion;
        // The parameter is username in lower case while the property is UserName, so named
        // arguments must use the parameter spelling.
        UserName = username;
        Password = password;
        LogFile = logFile;
    }

    public string IP { get; }

    public int Port { get; }

    public int Timeout { get; }

    public NetworkVPNProtocol Protocol { get; }

    public string GUIVersion { get; }

    public string UserName { get; }

    public string Password { get; }

    public string LogFile { get; }
}
