/*
 * Posts a food-pairing configuration, with the held configuration record serialized as the JSON
 * request body.
 */
using System.Net.Http;
using Arbus.Network;
using WaiterCloudClient.Models;

namespace WaiterCloudClient.Network.Endpoints;

internal class PostFoodPairingsConfigurationEndpoint : ApiEndpoint
{
    private FoodPairingsConfigurationDto _configurationDto;

    public PostFoodPairingsConfigurationEndpoint(FoodPairingsConfigurationDto configurationDto) : base(HttpMethod.Post, $"food-pairings-config?departmentId={configurationDto.DepartmentId}&terminalsGroupId={configurationDto.TerminalsGroupId}")
    {
        _configurationDto = configurationDto;
    }

    public override HttpContent CreateContent() => ToJson(_configurationDto);
}
