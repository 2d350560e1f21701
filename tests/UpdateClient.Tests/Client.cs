using System.Diagnostics;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace UpdateClient.Tests;

// Runs the built UpdateClient.exe under mono from a temporary folder, as a user runs it.
public sealed class Client : IDisposable
{
    /// <summary>
    /// Debug output of the net48 build of src. The project must be built before these tests run, or
    /// the copies below fail.
    /// </summary>
    static readonly string Built = Path.Combine(Root(), "src", "bin", "Debug", "net48");

    /// <summary>
    /// Each Client gets its own temporary folder, which Dispose deletes with everything the run
    /// wrote into it.
    /// </summary>
    public string Folder { get; } = Directory.CreateTempSubdirectory("updateclient").FullName;

    public Client()
    {
        foreach (var name in new[] { "UpdateClient.exe", "UpdateClient.exe.config", "Newtonsoft.Json.dll" })
            File.Copy(Path.Combine(Built, name), Path.Combine(Folder, name));
    }

    public static string Root()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        // If no ancestor holds src/UpdateClient.csproj, dir becomes null and the next check
        // throws.
        while (!File.Exists(Path.Combine(dir.FullName, "src", "UpdateClient.csproj")))
            dir = dir.Parent!;
        return dir.FullName;
    }

    // Writes each file under the client's folder with content of its own; returns the contents by path.
    public Dictionary<string, byte[]> Write(params string[] paths)
    {
        var files = new Dictionary<string, byte[]>();
        foreach (var path in paths)
        {
            // Sizes grow by 1000 per file (3000, 4000, 5000 bytes). Seeding with the index keeps
            // each file's content fixed between runs and different from the others.
            var content = new byte[3000 + 1000 * files.Count];
            new Random(files.Count).NextBytes(content);
            var full = Path.Combine(Folder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full)!);
            File.WriteAllBytes(full, content);
            files[path] = content;
        }
        return files;
    }

    // Checks that a manifest (fwhash.json or the session's JSON) gives the size and SHA-256 of the content.
    public static void AssertEntry(string manifest, string key, byte[] content)
    {
        var entry = JsonNode.Parse(manifest)![key]!;
        Assert.Equal(content.Length, (long)entry["Size"]!);
        Assert.Equal(Convert.ToHexStringLower(SHA256.HashData(content)), (string)entry["Hash"]!);
    }

    // Mono 6.8 on arm64 at times fails in its own threads, beside the program's work: at exit with an
    // assertion, or with a race in its System.Net tasks. Such a run is made once more; any other result stands.
    static readonly string[] MonoFaults = { "Assertion at mono-threads.c", "to a final state when it had already completed" };

    public (int Code, string Output) Run(params string[] args)
    {
        // There are at most two runs: the result of the second is returned even if it shows a Mono
        // fault.
        for (var attempt = 1; ; attempt++)
        {
            var info = new ProcessStartInfo("mono") { RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(Folder, "UpdateClient.exe"));
            foreach (var arg in args) info.ArgumentList.Add(arg);
            using var process = Process.Start(info)!;
            // Standard error is read in the background while standard output is read here. This
            // way neither pipe can fill up and stall the child.
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd() + error.Result;
            process.WaitForExit();
            if (attempt == 2 || !MonoFaults.Any(output.Contains))
                return (process.ExitCode, output);
        }
    }

    public void Dispose() => Directory.Delete(Folder, true);
}
