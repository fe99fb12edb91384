/*
 * Stands in for the Waiter Cloud server: listens on the prefix given as the first argument, keeps the
 * last JSON body POSTed to each path and query, answers a GET with it (404 when there is none), and
 * prints one line per request.
 */
using System.Net;
using System.Text;
using System.Text.Json;

var prefix = args.Length > 0 ? args[0] : "http://localhost:5080/";
var bodies = new Dictionary<string, string>();
var listener = new HttpListener();
listener.Prefixes.Add(prefix);
listener.Start();
Console.WriteLine($"Listening on {prefix}");

while (true)
{
    var context = await listener.GetContextAsync();
    var request = context.Request;
    var response = context.Response;
    var address = request.Url.PathAndQuery;
    var body = await new StreamReader(request.InputStream).ReadToEndAsync();
    Console.WriteLine($"{request.HttpMethod} {address} {request.Headers["Authorization"]} {body}");

    if (request.HttpMethod == "POST")
    {
        try
        {
            JsonDocument.Parse(body).Dispose();
            bodies[address] = body;
        }
        catch (JsonException)
        {
            response.StatusCode = 400;
        }
    }
    else if (bodies.TryGetValue(address, out var stored))
    {
        response.ContentType = "application/json";
        await response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(stored));
    }
    else
    {
        response.StatusCode = 404;
    }
    response.Close();
}
