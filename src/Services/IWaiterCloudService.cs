/*
 * The jobs of the cloud service client: sending point-of-sale events and settings, and fetching
 * master settings.
 */
using System;
using System.Threading.Tasks;
using WaiterCloudClient.Models;

namespace WaiterCloudClient.Services;

public interface IWaiterCloudService
{
    Task SendOrder(OrderDto order);

    Task SendUpsale(UpsaleDto upsale);

    Task SendFoodPairingsConfiguration(FoodPairingsConfigurationDto foodPairingsConfigurationDto);

    Task<FoodPairingsConfigurationDto> GetFoodPairingsMasterConfiguration(Guid restaurantDepartmentId, Guid terminalsGroupId);

    Task<TConfig> GetProductCategoriesMasterConfiguration<TConfig>(Guid restaurantDepartmentId) where TConfig: class;

    Task SendAnotherRoundOfDrinksEvent(AnotherRoundOfDrinksEventDto dto);

    Task SendMenu(string menuJsonString, Guid departmentId);
}
