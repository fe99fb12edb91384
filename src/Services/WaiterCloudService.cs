/*
 * Sends point-of-sale events and settings to the cloud service and fetches master settings from
 * it. Each method builds one endpoint object and runs it through the shared HTTP client context.
 * Every call is wrapped so that any exception is logged and swallowed: send methods complete
 * normally whether or not the request succeeded, and fetch methods return null on failure. The
 * only shared state is the context and logger given to the constructor, so calls are independent
 * and can run in any order.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using WaiterCloudClient.Models;
using WaiterCloudClient.Network.Endpoints;
using WaiterCloudClient.Network.HttpContexts;

namespace WaiterCloudClient.Services;

internal class WaiterCloudService : IWaiterCloudService
{
    /// <summary>
    /// Shared by every call; it supplies the base address and the authorization header for each
    /// endpoint that is run.
    /// </summary>
    private readonly WaiterCloudHttpClientContext _waiterCloudHttpClientContext;
    private readonly ILogger<WaiterCloudService> _logger;

    public WaiterCloudService(WaiterCloudHttpClientContext waiterCloudHttpClientContext, ILogger<WaiterCloudService> logger)
    {
        _waiterCloudHttpClientContext = waiterCloudHttpClientContext;
        _logger = logger;
    }

    public async Task SendOrder(OrderDto order)
    {
        try
        {
            var postOrderEndpoint = new PostOrderEndpoint(order);
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context, so a caller that blocks on this task from a UI thread does not deadlock.
            await _waiterCloudHttpClientContext.RunEndpoint(postOrderEndpoint).ConfigureAwait(false);
            _logger.LogInformation("Order sent successfully");
        }
        catch (Exception e)
        {
            // Catching every exception means a network or server error never reaches the caller;
            // this log entry is the only trace of the failure.
            _logger.LogError(e, "Order sent failed");
        }
    }

    public async Task SendUpsale(UpsaleDto upsale)
    {
        try
        {
            var postUpsaleEndpoint = new PostUpsaleEndpoint(upsale);
            await _waiterCloudHttpClientContext.RunEndpoint(postUpsaleEndpoint).ConfigureAwait(false);
            _logger.LogInformation("Upsale sent successfully");
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Upsale sent failed");
        }
    }

    public async Task SendFoodPairingsConfiguration(FoodPairingsConfigurationDto foodPairingsConfigurationDto)
    {
        try
        {
            var postFoodPairingsConfigurationEndpoint = new PostFoodPairingsConfigurationEndpoint(foodPairingsConfigurationDto);
            await _waiterCloudHttpClientContext.RunEndpoint(postFoodPairingsConfigurationEndpoint).ConfigureAwait(false);
            _logger.LogInformation("Food pairing configuration sent successfully");
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Food pairing configuration sent failed");
        }
    }

    public async Task<FoodPairingsConfigurationDto> GetFoodPairingsMasterConfiguration(Guid restaurantDepartmentId, Guid terminalsGroupId)
    {
        try
        {
            var getFoodPairingsConfigurationEndpoint =
                new GetFoodPairingsConfigurationEndpoint(restaurantDepartmentId, terminalsGroupId);
            return await _waiterCloudHttpClientContext.RunEndpoint(getFoodPairingsConfigurationEndpoint).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to retrieve master food-pairings configuration");
            // A null here looks the same as a 404 or 204 reply, which the endpoint also turns into
            // null, so callers cannot tell an error from a missing configuration.
            return null;
        }
    }

    /// <summary>
    /// The caller picks TConfig and the response is read into that type; the class constraint makes
    /// default(TConfig) null on failure.
    /// </summary>
    public async Task<TConfig> GetProductCategoriesMasterConfiguration<TConfig>(Guid restaurantDepartmentId) where TConfig: class
    {
        try
        {
            var getProductCategoriesConfigurationEndpoint =
                new GetProductCategoriesConfigurationEndpoint<TConfig>(restaurantDepartmentId);
            return await _waiterCloudHttpClientContext.RunEndpoint(getProductCategoriesConfigurationEndpoint).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to retrieve master product categories configuration");
            return default(TConfig);
        }
    }

    public async Task SendAnotherRoundOfDrinksEvent(AnotherRoundOfDrinksEventDto dto)
    {
        try
        {
            var postAnotherRoundOfDrinksEndpoint = new PostAnotherRoundOfDrinksEndpoint(dto);
            await _waiterCloudHttpClientContext.RunEndpoint(postAnotherRoundOfDrinksEndpoint).ConfigureAwait(false);
            _logger.LogInformation("Another round of drinks event sent successfully");
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Another round of drinks event sent failed");
        }
    }

    /// <summary>
    /// Takes the menu already serialized to JSON; unlike the other send methods, it logs nothing on
    /// success.
    /// </summary>
    public async Task SendMenu(string menuJsonString, Guid departmentId)
    {
        try
        {
            var postMenuEndpoint = new PostMenuEndpoint(departmentId, menuJsonString);
            await _waiterCloudHttpClientContext.RunEndpoint(postMenuEndpoint).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to send menu");
        }
    }
}
