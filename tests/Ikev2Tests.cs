using System.Diagnostics;

namespace Tests;

public class Ikev2Tests : IDisposable
{
    private readonly string _phonebook = Directory.CreateTempSubdirectory("ras-phonebook-").FullName;

    public void Dispose() => Directory.Delete(_phonebook, true);

    private (int ExitCode, string Output) Run(params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ikev2.dll"));
        foreach (var arg in args)
        {
            start.ArgumentList.Add(arg);
        }
        start.Environment["RAS_PHONEBOOK"] = _phonebook;
        using var process = Process.Start(start)!;
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output.ReplaceLineEndings("\n"));
    }

    [Fact]
    public void ConnectThenRemove()
    {
        Assert.Equal((0, "Connecting\nConnected\n"), Run("localhost", "alice", "secret", "Office"));
        Assert.True(File.Exists(Path.Combine(_phonebook, "Office.connection")));

        Assert.Equal((0, "Disconnected\n"), Run("Office"));
        Assert.Empty(Directory.GetFiles(_phonebook));
    }

    [Fact]
    public void FailedDialExitsWith666()
    {
        var (exitCode, output) = Run("localhost", "alice", "", "Office");

        // The program's timer may print one more "Disconnected" before the process ends.
        Assert.Equal(666 % 256, exitCode);
        Assert.StartsWith("Connecting\nDisconnected\n", output);
        Assert.Empty(Directory.GetFiles(_phonebook, "*.connection"));
    }

    [Fact]
    public void WrongArgumentCountPrintsMissingParameters()
    {
        Assert.Equal((0, "Missing parameters\n"), Run("localhost", "alice"));
    }
}
