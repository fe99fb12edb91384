/*
 * Fetches the master product-category configuration for one department and reads it into a class
 * type the caller chooses.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Arbus.Network;

namespace WaiterCloudClient.Network.Endpoints;

internal class GetProductCategoriesConfigurationEndpoint<TConfig> : ApiEndpoint<TConfig>
    where TConfig: class
{
    public GetProductCategoriesConfigurationEndpoint(Guid departmentId) : base(HttpMethod.Get, $"product-categories-config?departmentId={departmentId}")
    {
    }

    public override Task ValidateResponse(HttpResponseMessage responseMessage) =>
        responseMessage.StatusCode == HttpStatusCode.NotFound ? Task.CompletedTask: base.ValidateResponse(responseMessage);

    /// <summary>
    /// Only a 404 yields default, which is null because TConfig is a class; a 204, unlike in the
    /// food-pairing fetch, goes to the base reader.
    /// </summary>
    public override ValueTask<TConfig> GetResponse(HttpResponseMessage responseMessage) =>
        responseMessage.StatusCode == HttpStatusCode.NotFound ? default : base.GetResponse(responseMessage);
}
