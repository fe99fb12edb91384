/*
 * Posts an order as JSON, using its own serializer settings.
 */
using System.Net.Http;
using System.Text;
using Arbus.Network;
using Newtonsoft.Json;
using WaiterCloudClient.Models;

namespace WaiterCloudClient.Network.Endpoints;

internal class PostOrderEndpoint : ApiEndpoint<object>
{
    private OrderDto _order;

    public PostOrderEndpoint(OrderDto order) : base(HttpMethod.Post, "orders")
    {
        _order = order;
    }

    public override HttpContent CreateContent() => ToJson(_order);

    protected override StringContent ToJson(object value)
    {
        var settings = new JsonSerializerSettings();
        // Ignore drops any property that points back to an object already being written, where
        // Newtonsoft's default would throw on the loop.
        settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

        return new StringContent(JsonConvert.SerializeObject(value, settings), Encoding.UTF8, "application/json");
    }
}
