/*
 * Posts a drink-reorder event, serializing the held event record as the JSON request body.
 */
using System.Net.Http;
using Arbus.Network;
using WaiterCloudClient.Models;

namespace WaiterCloudClient.Network.Endpoints;

internal class PostAnotherRoundOfDrinksEndpoint : ApiEndpoint
{
    private AnotherRoundOfDrinksEventDto _dto;

    public PostAnotherRoundOfDrinksEndpoint(AnotherRoundOfDrinksEventDto dto) : base(HttpMethod.Post, "another-round-of-drinks-events")
    {
        _dto = dto;
    }

    public override HttpContent CreateContent() => ToJson(_dto);
}
