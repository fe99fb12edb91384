/*
 * Stands in for the Arbus.Network package: runs an endpoint by building its request against the
 * base address, adding the headers, sending it, validating the response and, for a typed endpoint,
 * reading the response.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Arbus.Network;

public class HttpClientContext
{
    private readonly INativeHttpClient _httpClient;

    public HttpClientContext(INativeHttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public virtual Uri GetBaseUri() => null;

    protected virtual void AddHeaders(HttpRequestHeaders headers)
    {
    }

    public Task RunEndpoint(ApiEndpoint endpoint) => Send(endpoint);

    public async Task<T> RunEndpoint<T>(ApiEndpoint<T> endpoint) => await endpoint.GetResponse(await Send(endpoint));

    private async Task<HttpResponseMessage> Send(ApiEndpoint endpoint)
    {
        var request = new HttpRequestMessage(endpoint.Method, new Uri(GetBaseUri(), endpoint.Path))
        {
            Content = endpoint.CreateContent()
        };
        AddHeaders(request.Headers);
        var response = await _httpClient.SendAsync(request);
        await endpoint.ValidateResponse(response);
        return response;
    }
}
