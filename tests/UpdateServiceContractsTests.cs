/*
 * Checks the update contracts. Remote commands round-trip through a DataContractSerializer built
 * for the base RemoteCommand, and a hand-built feed deserializes into UpdatesInfoV1.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using UpdateService.Contracts.Command;
using UpdateService.Contracts.Model.V1;

namespace Tests;

public class UpdateServiceContractsTests
{
    private static T RoundTrip<T>(T command) where T : RemoteCommand
    {
        // Built for the base type, so the concrete command must come back with the same type and
        // Id.
        var serializer = new DataContractSerializer(typeof(RemoteCommand));
        using var stream = new MemoryStream();
        serializer.WriteObject(stream, command);
        stream.Position = 0;
        var read = Assert.IsType<T>(serializer.ReadObject(stream));
        Assert.Equal(command.Id, read.Id);
        return read;
    }

    [Fact]
    public void CommandsComeBackAsTheirOwnTypeThroughRemoteCommand()
    {
        Assert.Equal(7, RoundTrip(new InitRemoteCommand(7)).ProcessId);

        // The arguments in order are endpoint, alternative endpoint, version, 64-bit, release
        // candidate, folder, target and API version.
        var check = RoundTrip(new CheckUpdateRemoteCommand("https://a", "https://b", "2.4.0", true, true, "/opt/app", 3, ApiVerions.V2));
        Assert.Equal(("https://a", "https://b", "2.4.0", true, true, "/opt/app", 3, ApiVerions.V2),
            (check.UpdateEndpoint, check.AlternativeUpdateEndpoint, check.Version, check.Is64bit, check.IsReleaseCandidate, check.Folder, check.Target, check.ApiVersion));

        var update = RoundTrip(new UpdateRemoteCommand("https://a/setup.exe", "9f2c", "/opt/app"));
        Assert.Equal(("https://a/setup.exe", "9f2c", "/opt/app"), (update.DownloadAddress, update.Checksum, update.Folder));
    }

    [Fact]
    public void FeedIsReadIntoUpdatesInfo()
    {
        // Builds one feed entry with a target and x64 and x86 installers. Doubled braces are
        // literal braces in the interpolated string.
        static string Version(int target, string version) =>
            $"{{\"target\":{target},\"x64\":{{\"version\":\"{version}\",\"url\":\"u64\",\"checksum\":\"c64\"}},\"x86\":{{\"version\":\"{version}\",\"url\":\"u86\",\"checksum\":\"c86\"}}}}";
        // Release is target 3 at 2.4.0, releases holds one target 2 entry, and rc is target 4 at
        // 2.5.0-rc1.
        var json = $"{{\"release\":{Version(3, "2.4.0")},\"releases\":[{Version(2, "2.3.0")}],\"rc\":{Version(4, "2.5.0-rc1")}}}";

        var feed = JsonConvert.DeserializeObject<UpdatesInfoV1>(json)!;

        // Record equality checks all three fields, including url mapped to DownloadAddress.
        Assert.Equal(new InstallerInfoV1 { Version = "2.4.0", DownloadAddress = "u64", Checksum = "c64" }, feed.Release.X64);
        Assert.Equal(new InstallerInfoV1 { Version = "2.4.0", DownloadAddress = "u86", Checksum = "c86" }, feed.Release.X86);
        Assert.Equal((4, "2.5.0-rc1"), (feed.ReleaseCandidate.Target, feed.ReleaseCandidate.X64.Version));
        Assert.Equal(2, Assert.Single(feed.Releases).Target);
    }
}
