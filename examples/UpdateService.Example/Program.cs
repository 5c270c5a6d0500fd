/*
 * Reads an update feed file and prints its release and release candidate installers. It then
 * round-trips two commands built from the release x64 installer.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using UpdateService.Contracts.Command;
using UpdateService.Contracts.Model.V1;

if (args.Length != 1)
{
    Console.WriteLine("Usage: FEED.json");
    return 1;
}

var feed = JsonConvert.DeserializeObject<UpdatesInfoV1>(File.ReadAllText(args[0]))!;
foreach (var (name, info) in new[] { ("release", feed.Release), ("rc", feed.ReleaseCandidate) })
{
    Console.WriteLine($"{name} x64: {info.X64}");
    Console.WriteLine($"{name} x86: {info.X86}");
}

var installer = feed.Release.X64;
var folder = Path.GetTempPath();
// The feed path stands as the update endpoint, with no alternative endpoint, 64-bit and not a
// release candidate. The update command downloads to the same temp folder.
var commands = new RemoteCommand[]
{
    new CheckUpdateRemoteCommand(args[0], string.Empty, installer.Version, true, false, folder, feed.Release.Target, ApiVerions.V1),
    new UpdateRemoteCommand(installer.DownloadAddress, installer.Checksum, folder),
};
var serializer = new DataContractSerializer(typeof(RemoteCommand));
foreach (var command in commands)
{
    using var stream = new MemoryStream();
    serializer.WriteObject(stream, command);
    // Rewinds so that ReadObject sees what WriteObject just wrote.
    stream.Position = 0;
    var received = serializer.ReadObject(stream)!;
    Console.WriteLine($"{received.GetType().Name}: {JsonConvert.SerializeObject(received)}");
}
return 0;
