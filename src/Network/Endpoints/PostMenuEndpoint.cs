/*
 * Posts a menu whose JSON text is sent verbatim as UTF-8, so callers must pass valid JSON.
 */
using System.Net.Http;
using Arbus.Network;

namespace WaiterCloudClient.Network.Endpoints;

public class PostMenuEndpoint : ApiEndpoint
{
    private string _menuJsonString;

    public override HttpContent CreateContent() =>
        new StringContent(_menuJsonString, System.Text.Encoding.UTF8, "application/json");
}
