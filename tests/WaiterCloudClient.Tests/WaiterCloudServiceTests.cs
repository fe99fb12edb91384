/*
 * Runs each job of WaiterCloudService through WaiterCloudHttpClientContext and its endpoint, as the
 * program joins them, over a client that records the request and answers a set status and body.
 */
using System.Net;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Testing;
using Newtonsoft.Json;
using WaiterCloudClient.Enums;
using WaiterCloudClient.Models;
using WaiterCloudClient.Network.HttpContexts;
using WaiterCloudClient.Services;
using Xunit;

namespace WaiterCloudClient.Tests;

/// <summary>
/// xUnit builds a new instance for each test, so every test gets a fresh recording client and
/// logger, while the static ids stay the same across all tests.
/// </summary>
public class WaiterCloudServiceTests
{
    private static readonly Guid _departmentId = Guid.NewGuid();
    private static readonly Guid _terminalsGroupId = Guid.NewGuid();
    private static readonly ProductDto _beer = new(Guid.NewGuid(), "Beer");
    /// <summary>
    /// This is the relative address that both the food-pairing send and get are expected to use,
    /// with both ids in the query.
    /// </summary>
    private static readonly string _foodPairingsAddress =
        $"food-pairings-config?departmentId={_departmentId}&terminalsGroupId={_terminalsGroupId}";

    /// <summary>
    /// It keeps only the last request sent, so each test checks the single call it made.
    /// </summary>
    private readonly RecordingHttpClient _httpClient = new();
    private readonly FakeLogger<WaiterCloudService> _logger = new();
    private readonly IWaiterCloudService _service;

    public WaiterCloudServiceTests()
    {
        // These variables apply to the whole process and are set before the context is built.
        // AssertRequest expects the base address and the Authorization header to match them.
        Environment.SetEnvironmentVariable("WAITER_CLOUD_URL", "http://localhost:5080/");
        Environment.SetEnvironmentVariable("WAITER_CLOUD_API_KEY", "test-key");
        _service = new WaiterCloudService(new WaiterCloudHttpClientContext(_httpClient), _logger);
    }

    /// <summary>
    /// Each call makes a new random pairing id, so two results never match, and the get test
    /// serializes one result and compares against that.
    /// </summary>
    private static FoodPairingsConfigurationDto FoodPairings() =>
        new(_departmentId, _terminalsGroupId, [new FoodPairingDto(Guid.NewGuid(), [_beer], [])]);

    private void AssertRequest(HttpMethod method, string address, string body)
    {
        Assert.Equal(method, _httpClient.Request.Method);
        Assert.Equal("http://localhost:5080/" + address, _httpClient.Request.RequestUri.ToString());
        // The header is expected to be the bare key with no scheme in front of it.
        Assert.Equal("test-key", _httpClient.Request.Headers.Authorization.ToString());
        // For a GET the expected body is null, because RecordingHttpClient records null when a
        // request has no content.
        Assert.Equal(body, _httpClient.RequestBody);
    }

    [Fact]
    public async Task SendOrderPostsOrder()
    {
        var order = new OrderDto(Guid.NewGuid(), _departmentId, [_beer], 5.5m, "Anna");
        await _service.SendOrder(order);
        // The body must match Newtonsoft's default serialization of the record exactly.
        AssertRequest(HttpMethod.Post, "orders", JsonConvert.SerializeObject(order));
    }

    [Fact]
    public async Task SendUpsalePostsUpsale()
    {
        var upsale = new UpsaleDto(Guid.NewGuid(), _departmentId, _beer, 5.5m, DateTime.UtcNow, "Anna");
        await _service.SendUpsale(upsale);
        AssertRequest(HttpMethod.Post, "upsales", JsonConvert.SerializeObject(upsale));
    }

    [Fact]
    public async Task SendFoodPairingsConfigurationPostsToItsDepartmentAndTerminalsGroup()
    {
        var configuration = FoodPairings();
        await _service.SendFoodPairingsConfiguration(configuration);
        AssertRequest(HttpMethod.Post, _foodPairingsAddress, JsonConvert.SerializeObject(configuration));
    }

    [Fact]
    public async Task SendAnotherRoundOfDrinksEventPostsEvent()
    {
        var dto = new AnotherRoundOfDrinksEventDto(Guid.NewGuid(), AnotherRoundOfDrinksEventType.Accepted, 4m, 9m,
            DateTime.UtcNow, _departmentId, "Pub", "Anna");
        await _service.SendAnotherRoundOfDrinksEvent(dto);
        AssertRequest(HttpMethod.Post, "another-round-of-drinks-events", JsonConvert.SerializeObject(dto));
    }

    [Fact]
    public async Task SendMenuPostsJsonAsGiven()
    {
        await _service.SendMenu("""{"items": []}""", _departmentId);
        // The menu text is expected exactly as given, including its space, so it is not serialized
        // again.
        AssertRequest(HttpMethod.Post, $"menu?departmentId={_departmentId}", """{"items": []}""");
    }

    [Fact]
    public async Task GetFoodPairingsMasterConfigurationReadsConfiguration()
    {
        _httpClient.Body = JsonConvert.SerializeObject(FoodPairings());
        var configuration = await _service.GetFoodPairingsMasterConfiguration(_departmentId, _terminalsGroupId);
        // The two are compared as JSON because record equality would compare the list members by
        // reference.
        Assert.Equal(_httpClient.Body, JsonConvert.SerializeObject(configuration));
        AssertRequest(HttpMethod.Get, _foodPairingsAddress, null);
    }

    [Fact]
    public async Task GetProductCategoriesMasterConfigurationReadsChosenType()
    {
        List<CategoryDto> expected = [new(Guid.NewGuid(), "Drinks"), new(Guid.NewGuid(), "Food")];
        _httpClient.Body = JsonConvert.SerializeObject(expected);
        // Assert.Equal compares the two lists item by item.
        Assert.Equal(expected, await _service.GetProductCategoriesMasterConfiguration<List<CategoryDto>>(_departmentId));
        AssertRequest(HttpMethod.Get, $"product-categories-config?departmentId={_departmentId}", null);
    }

    // Only a failure is logged: a missing configuration is a plain null.
    [Theory]
    [InlineData(HttpStatusCode.NotFound, 0)]
    [InlineData(HttpStatusCode.NoContent, 0)]
    [InlineData(HttpStatusCode.InternalServerError, 1)]
    public async Task GetFoodPairingsMasterConfigurationGivesNullWithoutConfiguration(HttpStatusCode status, int errors)
    {
        // Body stays empty. With 404 and 204 the test expects null and no error logged, and with
        // 500 it expects null and one error.
        _httpClient.Status = status;
        Assert.Null(await _service.GetFoodPairingsMasterConfiguration(_departmentId, _terminalsGroupId));
        // Only Error-level records are counted, so records at other levels do not affect the test.
        Assert.Equal(errors, _logger.Collector.GetSnapshot().Count(record => record.Level == LogLevel.Error));
    }

    [Theory]
    [InlineData(HttpStatusCode.NotFound, 0)]
    [InlineData(HttpStatusCode.InternalServerError, 1)]
    public async Task GetProductCategoriesMasterConfigurationGivesNullWithoutConfiguration(HttpStatusCode status, int errors)
    {
        _httpClient.Status = status;
        Assert.Null(await _service.GetProductCategoriesMasterConfiguration<List<CategoryDto>>(_departmentId));
        Assert.Equal(errors, _logger.Collector.GetSnapshot().Count(record => record.Level == LogLevel.Error));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task SendThatFailsCompletesAndLogsError(bool throws)
    {
        // If throws is false, the answer is a 500. If throws is true, the client throws before any
        // answer. Either way, awaiting the send must not throw, and the last record must be an
        // error.
        _httpClient.Status = HttpStatusCode.InternalServerError;
        _httpClient.Throws = throws;
        await _service.SendUpsale(new UpsaleDto(Guid.NewGuid(), _departmentId, _beer, 5.5m, DateTime.UtcNow, "Anna"));
        Assert.Equal(LogLevel.Error, _logger.LatestRecord.Level);
    }
}
