/*
 * Starts the built printer stub as a dotnet process and collects its standard output. The
 * constructor blocks until the stub prints its listening line, so the client is never run before
 * port 8080 accepts requests. Stop ends the process and returns the text; Dispose also deletes the
 * upload folder.
 */
using System.Diagnostics;
using System.Text;

namespace UpdateClient.Tests;

// Runs the printer stand-in from stubs/PrinterStub on port 8080 under the given server name.
public sealed class Printer : IDisposable
{
    readonly Process process;
    readonly StringBuilder output = new();
    /// <summary>
    /// Completed by the output handler at the first line containing "listening"; TrySetResult keeps
    /// later matches from throwing.
    /// </summary>
    readonly TaskCompletionSource listening = new();

    public string Folder { get; } = Directory.CreateTempSubdirectory("printer").FullName;

    public Printer(string server)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        info.ArgumentList.Add(Path.Combine(Client.Root(), "stubs", "PrinterStub", "bin", "Debug", "net10.0", "PrinterStub.dll"));
        info.ArgumentList.Add(server);
        info.ArgumentList.Add(Folder);
        process = new Process { StartInfo = info };
        process.OutputDataReceived += (_, e) =>
        {
            // The handler runs on another thread, so output is locked here and in Stop.
            lock (output) output.AppendLine(e.Data);
            if (e.Data?.Contains("listening") == true) listening.TrySetResult();
        };
        process.Start();
        process.BeginOutputReadLine();
        Assert.True(listening.Task.Wait(TimeSpan.FromSeconds(30)), "the printer stand-in did not start");
    }

    // Stops the stand-in and returns all that it printed.
    public string Stop()
    {
        if (!process.HasExited)
        {
            process.Kill();
            process.WaitForExit();
        }
        lock (output) return output.ToString();
    }

    public void Dispose()
    {
        Stop();
        process.Dispose();
        Directory.Delete(Folder, true);
    }
}
