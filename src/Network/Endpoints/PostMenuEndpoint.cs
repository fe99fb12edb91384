/*
 * Posts a menu whose JSON text is sent verbatim as UTF-8, so callers must pass valid JSON.
 */
using System;
using System.Net.Http;
using Arbus.Network;

namespace WaiterCloudClient.Network.Endpoints;

public class PostMenuEndpoint : ApiEndpoint
{
    private string _menuJsonString;

    public PostMenuEndpoint(Guid departmentId, string menuJsonString) : base(HttpMethod.Post, $"menu?departmentId={departmentId}")
    {
        _menuJsonString = menuJsonString;
    }

    public override HttpContent CreateContent() =>
        new StringContent(_menuJsonString, System.Text.Encoding.UTF8, "application/json");
}
