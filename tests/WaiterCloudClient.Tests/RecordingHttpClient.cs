/*
 * The client the tests hand to the context: it records the request it is sent, with its body, and
 * answers a set status and body, or throws.
 */
using System.Net;
using Arbus.Network;

namespace WaiterCloudClient.Tests;

internal class RecordingHttpClient : INativeHttpClient
{
    public HttpStatusCode Status { get; set; } = HttpStatusCode.OK;
    public string Body { get; set; } = "";
    public bool Throws { get; set; }
    public HttpRequestMessage Request { get; private set; }
    public string RequestBody { get; private set; }

    public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
    {
        Request = request;
        RequestBody = request.Content == null ? null : await request.Content.ReadAsStringAsync();
        if (Throws)
        {
            throw new HttpRequestException("Connection refused");
        }
        return new HttpResponseMessage(Status) { Content = new StringContent(Body) };
    }
}
