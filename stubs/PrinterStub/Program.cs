// Stand-in for the printer's HTTP update service on port 8080 (the printer is a device, not rebuilt here).
// It answers the update client's calls under the given server name and keeps what it receives in a folder.
// Usage: PrinterStub "Ralvirix Ri-1000" FOLDER
using System.Net;
using System.Security.Cryptography;
using System.Text;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: PrinterStub \"SERVER NAME\" FOLDER");
    return 1;
}

var server = args[0];
var folder = args[1];
const string firmwares = "/update/firmwares/";
Directory.CreateDirectory(folder);

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:8080/");
listener.Start();
Console.WriteLine($"{server} listening on http://127.0.0.1:8080/, keeping uploads in {folder}");

while (true)
{
    var context = listener.GetContext();
    var request = context.Request;
    var response = context.Response;
    var path = request.Url!.AbsolutePath;
    var received = new MemoryStream();
    request.InputStream.CopyTo(received);
    var body = received.ToArray();

    response.StatusCode = 404;
    if (request.HttpMethod == "GET" && path == "/status.json")
    {
        response.StatusCode = 200;
        response.Headers.Set("Server", server);
        response.ContentType = "application/json";
        response.OutputStream.Write(Encoding.UTF8.GetBytes("{\"status\":\"ready\"}"));
    }
    else if (request.HttpMethod == "POST" && path == "/update/session")
    {
        File.WriteAllBytes(Path.Combine(folder, "session.json"), body);
        Console.WriteLine("session opened");
        response.StatusCode = 201;
    }
    else if (request.HttpMethod == "POST" && path.StartsWith(firmwares))
    {
        var name = path.Substring(firmwares.Length);
        File.WriteAllBytes(Path.Combine(folder, name), body);
        Console.WriteLine($"{name} {body.Length} {Convert.ToHexStringLower(SHA256.HashData(body))}");
        response.StatusCode = 201;
    }
    else if (request.HttpMethod == "DELETE" && path == "/update/session")
    {
        Console.WriteLine("session closed");
        response.StatusCode = 200;
    }
    response.Close();
}
