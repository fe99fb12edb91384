/*
 * Stands in for the Arbus.Network package: the client that sends one request and returns its
 * response, and its implementation over System.Net.Http.HttpClient.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Arbus.Network;

public interface INativeHttpClient
{
    Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
}

public class NativeHttpClient : INativeHttpClient
{
    private readonly HttpClient _httpClient = new();

    public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request) => _httpClient.SendAsync(request);
}
