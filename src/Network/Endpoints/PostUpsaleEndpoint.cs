/*
 * Posts an upsell event, serializing the held upsale record as the JSON body.
 */
using System.Net.Http;
using Arbus.Network;
using WaiterCloudClient.Models;

namespace WaiterCloudClient.Network.Endpoints;

internal class PostUpsaleEndpoint : ApiEndpoint
{
    private UpsaleDto _upsale;

    public PostUpsaleEndpoint(UpsaleDto upsale) : base(HttpMethod.Post, "upsales")
    {
        _upsale = upsale;
    }

    public override HttpContent CreateContent() => ToJson(_upsale);
}
