/*
 * Runs the client's /hash mode, which writes fwhash.json into a model's updater folder with the
 * size and SHA-256 of each firmware file. A second test checks that no such file is written when
 * that folder is absent.
 */
namespace UpdateClient.Tests;

public class HashTests
{
    [Fact]
    public void HashWritesFwhashJsonIntoTheUpdaterFolder()
    {
        using var client = new Client();
        var files = client.Write(
            "Ri2000X_updater_t/CTL_t/fw_front_encrypted.ctl",
            "Ri2000X_updater_t/CTL_t/fw_rear_encrypted.ctl",
            "Ri2000X_updater_t/gib.apk",
            "Ri2000X_updater_t/scb.bin");

        var (code, _) = client.Run("/hash", "/m", "wriesx");

        Assert.Equal(0, code);
        var manifest = File.ReadAllText(Path.Combine(client.Folder, "Ri2000X_updater_t", "fwhash.json"));
        // Manifest keys are not the file names, so each key is tied to its source file:
        // fw_front_encrypted.ctl is keyed front_engine.ctl, and scb.bin is keyed sub.bin.
        Client.AssertEntry(manifest, "front_engine.ctl", files["Ri2000X_updater_t/CTL_t/fw_front_encrypted.ctl"]);
        Client.AssertEntry(manifest, "rear_engine.ctl", files["Ri2000X_updater_t/CTL_t/fw_rear_encrypted.ctl"]);
        Client.AssertEntry(manifest, "gib.apk", files["Ri2000X_updater_t/gib.apk"]);
        Client.AssertEntry(manifest, "sub.bin", files["Ri2000X_updater_t/scb.bin"]);
    }

    [Fact]
    public void HashWithoutUpdaterFolderFailsAndWritesNothing()
    {
        using var client = new Client();
        client.Write("Ri2000X_updater_t/gib.apk");

        // Only Ri2000X files exist, and asti is expected to find no updater folder of its own. The
        // search covers every subfolder and any name containing fwhash.json.
        var (code, _) = client.Run("/hash", "/m", "asti");

        Assert.NotEqual(0, code);
        Assert.Empty(Directory.GetFiles(client.Folder, "*fwhash.json*", SearchOption.AllDirectories));
    }
}
