/*
 * Runs the built client with help or with faulty arguments, then checks its printed text and its
 * exit code; each test gets its own copy of the client in a temporary folder through Client.
 */
namespace UpdateClient.Tests;

public class CommandLineTests
{
    [Fact]
    public void HelpPrintsTheCommandFormat()
    {
        using var client = new Client();
        var (code, output) = client.Run("/help");
        Assert.Contains("Cammand Format : /[PRINTER_IP or hash] /m [PROJECT_NAME] [/log]", output);
        Assert.Contains("[PROJECT NAME] : [ries, riesx, wries, wriesx, asti]", output);
        // Help ends with the same code, 255, that each mistake below gives.
        Assert.Equal(255, code);
    }

    /// <summary>
    /// Each row gives the expected message and then the arguments; the first row passes an empty
    /// array.
    /// </summary>
    [Theory]
    [InlineData("No parameters.")]
    [InlineData("Invalid number of parameters.", "/127.0.0.1", "/m")]
    [InlineData("parameter error : /m", "/127.0.0.1", "/x", "ries")]
    [InlineData("parameter error : unknown machine", "/127.0.0.1", "/m", "ri9000")]
    public void MistakesAreReportedAndFail(string message, params string[] args)
    {
        using var client = new Client();
        var (code, output) = client.Run(args);
        Assert.Contains(message, output);
        Assert.Equal(255, code);
    }
}
