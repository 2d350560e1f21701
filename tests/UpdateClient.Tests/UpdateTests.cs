/*
 * Runs the client's update mode against the printer stub. For three models it checks the uploaded
 * files, the session JSON and the closing call, and it covers failures on a wrong model, a missing
 * engine file and no listener.
 */
namespace UpdateClient.Tests;

// All tests that use port 8080 stand in this one class, so that none runs beside another.
public class UpdateTests
{
    /// <summary>
    /// The four ries files, which the failing tests write in full or in part.
    /// </summary>
    static readonly string[] Ries = { "Ri1000_updater_t/CTL_t/fw_1st_encrypted.ctl", "Ri1000_updater_t/CTL_t/fw_2nd_encrypted.ctl",
        "Ri1000_updater_t/gib.apk", "Ri1000_updater_t/scb.bin" };

    [Theory]
    [InlineData("ries", "Ralvirix Ri-1000", "Ri1000_updater_t", "engine1.ctl=CTL_t/fw_1st_encrypted.ctl", "engine2.ctl=CTL_t/fw_2nd_encrypted.ctl")]
    [InlineData("riesx", "Ralvirix Ri-1000X", "Ri1000X_updater_t", "front_engine.ctl=CTL_t/fw_front_encrypted.ctl")]
    [InlineData("wriesx", "Ralvirix Ri-2000X", "Ri2000X_updater_t", "front_engine.ctl=CTL_t/fw_front_encrypted.ctl", "rear_engine.ctl=CTL_t/fw_rear_encrypted.ctl")]
    public void UpdateUploadsEachFirmwareFileAndClosesTheSession(string model, string server, string updater, params string[] ctl)
    {
        // Each entry reads "name on printer=path under the updater folder". For example,
        // "engine1.ctl=CTL_t/fw_1st_encrypted.ctl" splits into those two parts; gib.apk and
        // scb.bin keep their own names.
        var uploads = ctl.Append("gib.apk=gib.apk").Append("scb.bin=scb.bin").Select(u => u.Split('=')).ToArray();
        using var client = new Client();
        var files = client.Write(uploads.Select(u => updater + "/" + u[1]).ToArray());
        using var printer = new Printer(server);

        var (code, output) = client.Run("/127.0.0.1", "/m", model);

        // The client's output is the failure message, so a failed run shows what the client
        // printed.
        Assert.True(code == 0, output);
        var session = File.ReadAllText(Path.Combine(printer.Folder, "session.json"));
        foreach (var u in uploads)
        {
            var content = files[updater + "/" + u[1]];
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(printer.Folder, u[0])));
            // scb.bin is uploaded under its own name, but the session JSON lists it as sub.bin.
            Client.AssertEntry(session, u[0] == "scb.bin" ? "sub.bin" : u[0], content);
        }
        // Stop waits for the stub to exit before returning its text, so the line printed for the
        // DELETE call is included.
        Assert.Contains("session closed", printer.Stop());
    }

    [Fact]
    public void UpdateOfAnotherModelFailsBeforeUploading()
    {
        using var client = new Client();
        client.Write(Ries);
        using var printer = new Printer("Ralvirix Ri-2000");

        var (code, output) = client.Run("/127.0.0.1", "/m", "ries", "/log");

        Assert.Equal(255, code);
        Assert.Contains("Machine is not ries", output);
        // The stub writes files only for session and firmware POSTs, so an empty folder shows that
        // nothing was posted.
        Assert.Empty(Directory.GetFiles(printer.Folder));
    }

    [Fact]
    public void UpdateWithAMissingCtlFileFailsBeforeTheSession()
    {
        using var client = new Client();
        client.Write(Ries.Where(f => !f.Contains("2nd")).ToArray());
        using var printer = new Printer("Ralvirix Ri-1000");

        var (code, _) = client.Run("/127.0.0.1", "/m", "ries");

        Assert.Equal(255, code);
        Assert.False(File.Exists(Path.Combine(printer.Folder, "session.json")));
    }

    [Fact]
    public void UpdateWithNoPrinterListeningFails()
    {
        using var client = new Client();
        client.Write(Ries);

        // No Printer is started here, so nothing listens on port 8080 and the client cannot
        // connect.
        var (code, _) = client.Run("/127.0.0.1", "/m", "ries");

        Assert.Equal(255, code);
    }
}
