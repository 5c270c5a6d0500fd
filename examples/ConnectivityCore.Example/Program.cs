/*
 * Plays both sides of the pipe in one process. The client sends a start-VPN request and a
 * kill-switch request, the service reads until it has both, then answers with one event message
 * that the client reads.
 */
using System.IO.Pipes;
using ConnectivityCore.IPC;
using ConnectivityCore.IPC.Events;
using ConnectivityCore.IPC.Requests;
using ConnectivityCore.IPC.Requests.Feature;
using ConnectivityCore.IPC.Requests.VPN;
using ConnectivityCore.Model;
using ConnectivityCore.Tunnel;

// A service and a user interface in one process, joined by a named pipe.
var protocol = args.Length == 5 ? NetworkVPNProtocol.SupportedProtocols.FirstOrDefault(p => p.Value == args[2]) : null;
// Protocol stays null unless there are exactly five arguments and the third matches a supported
// protocol's Value.
if (protocol == null || !int.TryParse(args[1], out var port))
{
    Console.WriteLine("Usage: IP PORT PROTOCOL USER PASSWORD (PROTOCOL: udp, tcp or ikev2)");
    return 1;
}

// The process id keeps the pipe names of concurrent runs apart.
var pipeName = "ConnectivityCore.Example." + Environment.ProcessId;
await using var serverStream = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
await using var clientStream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
// Each side waits for the other, so the two waits must run together.
await Task.WhenAll(serverStream.WaitForConnectionAsync(), clientStream.ConnectAsync());
var service = new PipeTypedMessenger<NamedPipeServerStream>(serverStream);
var client = new PipeTypedMessenger<NamedPipeClientStream>(clientStream);

var vpn = new VPNRequest();
// The method request goes into its controller request, which then goes into the root under the
// controller name.
vpn.Assign(EndpointRegistration.VPNController.Methods.StartVPN,
    new StartVPNRequest(args[0], port, 30, protocol, "example", args[3], args[4], "vpn.log"));
var startRequest = new RootRequest();
startRequest.Assign(EndpointRegistration.VPNController.Name, vpn);
await client.Write(startRequest);

var feature = new FeatureRequest();
feature.Assign(EndpointRegistration.FeatureController.Methods.EnableKillSwitch, new EnableKillSwitchRequest());
var killSwitchRequest = new RootRequest();
killSwitchRequest.Assign(EndpointRegistration.FeatureController.Name, feature);
await client.Write(killSwitchRequest);

// One Read may return one or both requests, so the loop counts messages rather than reads.
for (var received = 0; received < 2;)
{
    foreach (var request in await service.Read<RootRequest>())
    {
        Console.WriteLine("Service read: " + request);
        received++;
    }
}

var rootEvent = new RootEvent();
rootEvent.Assign(nameof(ConnectionStateChangedEvent), new ConnectionStateChangedEvent(ConnectionState.Connected));
// Both events travel in one message.
rootEvent.Assign(nameof(TrafficChangedEvent), new TrafficChangedEvent(1024, 512));
await service.Write(rootEvent);
foreach (var received in await client.Read<RootEvent>())
{
    Console.WriteLine("Client read: " + received);
}
return 0;
