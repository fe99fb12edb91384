/*
 * Fetches the master food-pairing configuration for one department and terminals group, and treats
 * a missing configuration as null instead of an error.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Arbus.Network;
using WaiterCloudClient.Models;

namespace WaiterCloudClient.Network.Endpoints;

internal class GetFoodPairingsConfigurationEndpoint : ApiEndpoint<FoodPairingsConfigurationDto>
{
    public GetFoodPairingsConfigurationEndpoint(Guid departmentId, Guid terminalsGroupId) : base(HttpMethod.Get, $"food-pairings-config?departmentId={departmentId}&terminalsGroupId={terminalsGroupId}")
    {
    }

    /// <summary>
    /// A 404 skips the base validation, and GetResponse then returns null for it, as it also does
    /// for a 204, so no body is read in either case.
    /// </summary>
    public override Task ValidateResponse(HttpResponseMessage responseMessage) =>
        responseMessage.StatusCode == HttpStatusCode.NotFound ? Task.CompletedTask: base.ValidateResponse(responseMessage);

    public override async ValueTask<FoodPairingsConfigurationDto> GetResponse(HttpResponseMessage responseMessage) =>
        responseMessage.StatusCode is HttpStatusCode.NoContent or HttpStatusCode.NotFound ? null : await base.GetResponse(responseMessage);
}
