/*
 * Stands in for the Arbus.Network package: an endpoint is an HTTP method and a path relative to the
 * context's base address, with an optional body, a check of the response and, when typed, a reader
 * of the response body.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Arbus.Network;

public class ApiEndpoint
{
    public ApiEndpoint(HttpMethod method, string path)
    {
        Method = method;
        Path = path;
    }

    public HttpMethod Method { get; }

    public string Path { get; }

    public virtual HttpContent CreateContent() => null;

    public virtual Task ValidateResponse(HttpResponseMessage responseMessage)
    {
        responseMessage.EnsureSuccessStatusCode();
        return Task.CompletedTask;
    }

    protected virtual StringContent ToJson(object value) =>
        new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");
}

public class ApiEndpoint<T> : ApiEndpoint
{
    public ApiEndpoint(HttpMethod method, string path) : base(method, path)
    {
    }

    public virtual async ValueTask<T> GetResponse(HttpResponseMessage responseMessage) =>
        JsonConvert.DeserializeObject<T>(await responseMessage.Content.ReadAsStringAsync());
}
