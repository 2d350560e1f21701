using System.Diagnostics;

namespace UpdateClient.Tests;

// Runs the built UpdateClient.exe under mono from a temporary folder, as a user runs it.
public sealed class Client : IDisposable
{
    static readonly string Built = Path.Combine(Root(), "src", "bin", "Debug", "net48");

    public string Folder { get; } = Directory.CreateTempSubdirectory("updateclient").FullName;

    public Client()
    {
        foreach (var name in new[] { "UpdateClient.exe", "UpdateClient.exe.config", "Newtonsoft.Json.dll" })
            File.Copy(Path.Combine(Built, name), Path.Combine(Folder, name));
    }

    public static string Root()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "UpdateClient.csproj")))
            dir = dir.Parent!;
        return dir.FullName;
    }

    public (int Code, string Output) Run(params string[] args)
    {
        var info = new ProcessStartInfo("mono") { RedirectStandardOutput = true, RedirectStandardError = true };
        info.ArgumentList.Add(Path.Combine(Folder, "UpdateClient.exe"));
        foreach (var arg in args) info.ArgumentList.Add(arg);
        using var process = Process.Start(info)!;
        var error = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output + error.Result);
    }

    public void Dispose() => Directory.Delete(Folder, true);
}
