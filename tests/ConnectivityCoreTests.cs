/*
 * Checks the connectivity messages through JSON and through a real named pipe. The JSON tests
 * compare round-tripped values and feed Assign names it rejects. The pipe tests join a fresh
 * server and client for each test and read with PipeTypedMessenger.
 */
using System.IO.Pipes;
using ConnectivityCore.IPC;
using ConnectivityCore.IPC.Events;
using ConnectivityCore.IPC.Requests;
using ConnectivityCore.IPC.Requests.Configuration;
using ConnectivityCore.IPC.Requests.Feature;
using ConnectivityCore.IPC.Requests.Utility;
using ConnectivityCore.IPC.Requests.VPN;
using ConnectivityCore.Model;
using ConnectivityCore.Tunnel;

namespace Tests;

public class ConnectivityCoreTests
{
    /// <summary>
    /// Built anew on each call, so tests compare two separately built values by record equality.
    /// </summary>
    private static RootEvent ConnectedEvent()
    {
        var rootEvent = new RootEvent();
        rootEvent.Assign(nameof(ConnectionStateChangedEvent), new ConnectionStateChangedEvent(ConnectionState.Connected));
        rootEvent.Assign(nameof(TrafficChangedEvent), new TrafficChangedEvent(1024, 512));
        return rootEvent;
    }

    /// <summary>
    /// Nests a FlashCurrentLog request in a UtilityRequest, and that UtilityRequest in a
    /// RootRequest under the utility controller name.
    /// </summary>
    private static RootRequest FlashLogRequest(string destination)
    {
        var utility = new UtilityRequest();
        utility.Assign(EndpointRegistration.UtilityController.Methods.FlashCurrentLog, new FlashCurrentLogRequest(destination));
        var request = new RootRequest();
        request.Assign(EndpointRegistration.UtilityController.Name, utility);
        return request;
    }

    [Fact]
    public void RootRequestKeepsEveryFieldThroughJson()
    {
        var vpn = new VPNRequest();
        vpn.Assign(EndpointRegistration.VPNController.Methods.StartVPN,
            new StartVPNRequest("vpn.test", 1194, 30, NetworkVPNProtocol.OpenVPNTCP, "1.2", "alice", "secret", "vpn.log"));
        // One controller request can carry several methods at once, and all three must survive the
        // round trip.
        vpn.Assign(EndpointRegistration.VPNController.Methods.StopVPN, new StopVPNRequest());
        vpn.Assign(EndpointRegistration.VPNController.Methods.InterruptVPN, new InterruptVPNRequest());
        var configuration = new ConfigurationRequest();
        configuration.Assign(EndpointRegistration.ConfigurationController.Methods.Init, new InitRequest(42, "/bin/openvpn", "/bin/ikev2"));
        var feature = new FeatureRequest();
        feature.Assign(EndpointRegistration.FeatureController.Methods.EnableKillSwitch, new EnableKillSwitchRequest());
        feature.Assign(EndpointRegistration.FeatureController.Methods.DisableKillSwitch, new DisableKillSwitchRequest());
        var request = FlashLogRequest("/tmp/log.zip");
        // Adds the other controllers to a root that already holds the utility request, so all four
        // travel together.
        request.Assign(EndpointRegistration.VPNController.Name, vpn);
        request.Assign(EndpointRegistration.ConfigurationController.Name, configuration);
        request.Assign(EndpointRegistration.FeatureController.Name, feature);

        var json = JsonMessageConverter.SerializeObject(request);
        var read = JsonMessageConverter.DeserializeObject<RootRequest>(json);

        // The JSON must contain an Initialize key, which checks key names and not only the
        // round-tripped values.
        Assert.Contains("\"Initialize\":", json);
        var start = read.VPNRequest!.StartVPN!;
        // Protocol is compared by its Value, so the OpenVPN TCP protocol must come back as tcp.
        Assert.Equal(("vpn.test", 1194, 30, "tcp", "1.2", "alice", "secret", "vpn.log"),
            (start.IP, start.Port, start.Timeout, start.Protocol.Value, start.GUIVersion, start.UserName, start.Password, start.LogFile));
        Assert.NotNull(read.VPNRequest.StopVPN);
        Assert.NotNull(read.VPNRequest.InterruptVPN);
        Assert.Equal(new InitRequest(42, "/bin/openvpn", "/bin/ikev2"), read.ConfigurationRequest!.InitRequest);
        Assert.NotNull(read.FeatureRequest!.EnableKillSwitch);
        Assert.NotNull(read.FeatureRequest.DisableKillSwitch);
        Assert.Equal("/tmp/log.zip", read.UtilityRequest!.FlashCurrentLogRequest!.Destination);
    }

    [Fact]
    public void RootEventKeepsEveryFieldThroughJson()
    {
        var read = JsonMessageConverter.DeserializeObject<RootEvent>(JsonMessageConverter.SerializeObject(ConnectedEvent()));

        Assert.Equal(ConnectedEvent(), read);
    }

    /// <summary>
    /// Text that is not JSON, an unknown key and a JSON null each give an empty RootEvent instead
    /// of throwing.
    /// </summary>
    [Theory]
    [InlineData("not json")]
    [InlineData("{\"ConnectionStateChanged\":{\"ConnectionState\":1}}")]
    [InlineData("null")]
    public void UnreadableTextGivesAnEmptyMessage(string text)
    {
        Assert.Equal(new RootEvent(), JsonMessageConverter.DeserializeObject<RootEvent>(text));
    }

    [Fact]
    public void AssignWithAnUnknownNameThrows()
    {
        // These names differ from the constants and nameof keys used above, so each Assign rejects
        // them.
        Assert.Throws<ArgumentException>(() => new ConfigurationRequest().Assign("Init", new InitRequest(1, "", "")));
        Assert.Throws<ArgumentException>(() => new RootRequest().Assign("VPNRequest", new VPNRequest()));
        Assert.Throws<ArgumentException>(() => new RootEvent().Assign("ConnectionStateChanged", new ConnectionStateChangedEvent(ConnectionState.Connected)));
    }

    private static async Task<(NamedPipeServerStream Server, NamedPipeClientStream Client)> ConnectPipe()
    {
        // A fresh GUID name keeps tests from colliding on one pipe, and the server accepts only
        // one instance.
        var name = "ConnectivityCore.Tests." + Guid.NewGuid().ToString("N");
        var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        var client = new NamedPipeClientStream(".", name, PipeDirection.InOut, PipeOptions.Asynchronous);
        // The server wait and the client connect must run together, since each completes only when
        // the other side arrives.
        await Task.WhenAll(server.WaitForConnectionAsync(), client.ConnectAsync());
        return (server, client);
    }

    [Fact]
    public async Task OneReadReturnsEveryMessageWritten()
    {
        var (server, client) = await ConnectPipe();
        // Takes ownership of the tuple's streams so that both are disposed at the end.
        using var serverStream = server;
        using var clientStream = client;
        var writer = new PipeTypedMessenger<NamedPipeClientStream>(client);
        await writer.Write(FlashLogRequest("first"));
        await writer.Write(FlashLogRequest("second"));

        // Both writes finish before this read, and it must return both messages in write order.
        var read = await new PipeTypedMessenger<NamedPipeServerStream>(server).Read<RootRequest>();

        Assert.Equal(new[] { "first", "second" }, read.Select(r => r.UtilityRequest!.FlashCurrentLogRequest!.Destination));
    }

    [Fact]
    public async Task AMessageLongerThanOneReadArrivesWhole()
    {
        var (server, client) = await ConnectPipe();
        using var serverStream = server;
        using var clientStream = client;
        // 20000 characters is far more than PipeMessenger's 4096-byte buffer, so Read must loop
        // until the text ends with a line break.
        var destination = new string('x', 20000);
        // The write is awaited only after the read, so the reader can drain the pipe while the
        // writer is still sending.
        var writing = new PipeTypedMessenger<NamedPipeClientStream>(client).Write(FlashLogRequest(destination));

        var read = await new PipeTypedMessenger<NamedPipeServerStream>(server).Read<RootRequest>();
        await writing;

        Assert.Equal(destination, Assert.Single(read).UtilityRequest!.FlashCurrentLogRequest!.Destination);
    }

    /// <summary>
    /// The timeout fails the test if Read waits forever instead of seeing the close.
    /// </summary>
    [Fact(Timeout = 10000)]
    public async Task AClosedPipeGivesOneEmptyMessage()
    {
        var (server, client) = await ConnectPipe();
        using var serverStream = server;
        // Closing the client makes the server's read return zero bytes, which ends Read with empty
        // text.
        client.Dispose();

        var read = await new PipeTypedMessenger<NamedPipeServerStream>(server).Read<RootEvent>();

        // Empty text still yields exactly one message, an empty RootEvent.
        Assert.Equal(new RootEvent(), Assert.Single(read));
    }
}
