/*
 * Configures the HTTP client context that every endpoint runs through: it fixes the base address
 * that relative endpoint paths resolve against and adds the API key to each request, each taken from
 * WAITER_CLOUD_URL and WAITER_CLOUD_API_KEY in the environment, or from the constants when unset.
 */
using System;
using System.Net.Http.Headers;
using Arbus.Network;

namespace WaiterCloudClient.Network.HttpContexts;

internal class WaiterCloudHttpClientContext : HttpClientContext
{
    private const string _waiterCloudUrl = "https://waiter-cloud.example/";
    private const string _waiterCloudApiKey = "<waiter-cloud-api-key>";
        
    public WaiterCloudHttpClientContext(INativeHttpClient httpClientHandler) : base(httpClientHandler)
    {
    }

    public override Uri GetBaseUri() => new Uri(Environment.GetEnvironmentVariable("WAITER_CLOUD_URL") ?? _waiterCloudUrl);

    protected override void AddHeaders(HttpRequestHeaders headers)
    {
        headers.Add("Authorization", Environment.GetEnvironmentVariable("WAITER_CLOUD_API_KEY") ?? _waiterCloudApiKey);
    }
}
