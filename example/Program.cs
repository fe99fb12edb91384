/*
 * Runs every job of the library once against the server that WAITER_CLOUD_URL names, then prints the
 * food-pairing configuration it reads back and the product categories put on the server for the
 * department below.
 */
using Arbus.Network;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using WaiterCloudClient.Enums;
using WaiterCloudClient.Models;
using WaiterCloudClient.Network.HttpContexts;
using WaiterCloudClient.Services;

// Fixed ids let the later get read back what the food-pairing send posted, since both calls build
// their address from the same department and terminals group.
var departmentId = Guid.Parse("5b0c7a52-3f1e-4d2a-9c61-8e4f2d7b1a30");
var terminalsGroupId = Guid.Parse("0e8d6c41-27b9-4f3a-b5d2-6a1c9e3f7b24");
// Product ids are new on each run, and the same two records are reused in the order, the upsell
// and the pairing.
var beer = new ProductDto(Guid.NewGuid(), "Draught beer");
var fries = new ProductDto(Guid.NewGuid(), "Fries");
// One order id links the order, the upsell and the drinks event to the same order.
var orderId = Guid.NewGuid();

var loggerFactory = LoggerFactory.Create(builder => builder.AddConsole());
// NativeHttpClient sends each request that the context builds, and the service logs through a
// logger from the console factory.
IWaiterCloudService service = new WaiterCloudService(
    new WaiterCloudHttpClientContext(new NativeHttpClient()), loggerFactory.CreateLogger<WaiterCloudService>());

// Each call is awaited before the next starts, so the food-pairing send has finished before its
// configuration is read back.
await service.SendOrder(new OrderDto(orderId, departmentId, [beer, fries], 9.50m, "Anna"));
await service.SendUpsale(new UpsaleDto(orderId, departmentId, fries, 3.50m, DateTime.UtcNow, "Anna"));
await service.SendFoodPairingsConfiguration(new FoodPairingsConfigurationDto(departmentId, terminalsGroupId,
    [new FoodPairingDto(Guid.NewGuid(), [beer], [new SuggestedGroupDto(Guid.NewGuid(), "Snacks", [fries])])]));
await service.SendAnotherRoundOfDrinksEvent(new AnotherRoundOfDrinksEventDto(orderId,
    AnotherRoundOfDrinksEventType.Offered, 6.00m, 9.50m, DateTime.UtcNow, departmentId, "Harbour Pub", "Anna"));
// The menu is passed as a ready JSON string rather than a record, so this text is what gets sent.
await service.SendMenu("""{"items":[{"name":"Draught beer","price":6.00},{"name":"Fries","price":3.50}]}""", departmentId);
var foodPairings = await service.GetFoodPairingsMasterConfiguration(departmentId, terminalsGroupId);
// The caller chooses the type the categories are read into, which here is a list of CategoryDto.
var categories = await service.GetProductCategoriesMasterConfiguration<List<CategoryDto>>(departmentId);
// The factory is disposed only after the last service call, because no more logging happens after
// that.
loggerFactory.Dispose();

// A null result, which the tests expect when nothing is stored, prints as the text null.
Console.WriteLine($"Food pairings: {JsonConvert.SerializeObject(foodPairings)}");
Console.WriteLine($"Product categories: {JsonConvert.SerializeObject(categories)}");
