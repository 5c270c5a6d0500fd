/*
 * Runs the built ikev2 program as separate processes against a fresh phonebook folder for each
 * test. One run's connection is seen and removed by the next, and nothing carries over between
 * tests.
 */
using System.Diagnostics;

namespace Tests;

public class Ikev2Tests : IDisposable
{
    private readonly string _phonebook = Directory.CreateTempSubdirectory("ras-phonebook-").FullName;

    public void Dispose() => Directory.Delete(_phonebook, true);

    private Process Start(params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ikev2.dll"));
        foreach (var arg in args)
        {
            start.ArgumentList.Add(arg);
        }
        // Points the program's remote access files at this test's folder.
        start.Environment["RAS_PHONEBOOK"] = _phonebook;
        return Process.Start(start)!;
    }

    private (int ExitCode, string Output) Run(params string[] args)
    {
        using var process = Start(args);
        // Reads all output before WaitForExit, so a full output pipe cannot stall the child while
        // the test waits.
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output.ReplaceLineEndings("\n"));
    }

    [Fact(Timeout = 20000)]
    public async Task ConnectWatchesTheConnectionUntilRemoved()
    {
        // Four arguments dial and keep the process running, so the test reads its lines as they
        // appear.
        using var connect = Start("localhost", "alice", "secret", "Office");
        Assert.Equal("Connecting", await connect.StandardOutput.ReadLineAsync());
        Assert.Equal("Connected", await connect.StandardOutput.ReadLineAsync());
        Assert.True(File.Exists(Path.Combine(_phonebook, "Office.connection")));

        // One argument removes the adapter. It prints Disconnected, exits with 0 and leaves both
        // files gone.
        Assert.Equal((0, "Disconnected\n"), Run("Office"));
        Assert.Empty(Directory.GetFiles(_phonebook));

        // The running connect sees the connection gone, reports it and ends.
        Assert.Equal("Disconnected", await connect.StandardOutput.ReadLineAsync());
        await connect.WaitForExitAsync();
        Assert.Equal(0, connect.ExitCode);
    }

    [Fact]
    public void FailedDialExitsWith666()
    {
        // An empty password fails the dial at authentication. The exit code 666 is observed
        // truncated to one byte, 154.
        var (exitCode, output) = Run("localhost", "alice", "", "Office");

        // The dial reports Disconnected, then the watch finds no connection and ends the run.
        Assert.Equal(666 % 256, exitCode);
        Assert.Equal("Connecting\nDisconnected\nDisconnected\n", output);
        Assert.Empty(Directory.GetFiles(_phonebook, "*.connection"));
    }

    [Fact]
    public void WrongArgumentCountPrintsMissingParameters()
    {
        // Two arguments match neither form, so the program prints a notice yet still exits with 0.
        Assert.Equal((0, "Missing parameters\n"), Run("localhost", "alice"));
    }
}
