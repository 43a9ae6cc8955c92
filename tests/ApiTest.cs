/*
 * Starts the program in memory against a throwaway SQLite file and gives tests helpers that call
 * its HTTP API. As a class fixture, one ApiFactory and so one database is shared by every test in
 * a derived class. Call builds and sends a request, Json adds a success check and parses the body,
 * and Admin further unwraps a status and data envelope.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Backend.Tests;

/// <summary>
/// The program as it starts, on a fresh SQLite file; user "reader" holds only Hospital.Admin.Hospitals.
/// </summary>
public class ApiFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// A new GUID file name per factory instance, so separate test classes never share rows.
    /// </summary>
    public string DatabaseFile { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Default", "Data Source=" + DatabaseFile);
        builder.UseSetting("Permissions:reader:0", "Hospital.Admin.Hospitals");
    }
}

public abstract class ApiTest : IClassFixture<ApiFactory>
{
    protected ApiFactory Factory { get; }

    protected ApiTest(ApiFactory factory)
    {
        Factory = factory;
    }

    /// <summary>
    /// Url is relative to /api/app/. A string body is sent as raw JSON text, any other non-null
    /// body is serialized, and null sends no content. The user name itself is the Bearer token; a
    /// null user sends no Authorization header.
    /// </summary>
    protected async Task<HttpResponseMessage> Call(HttpMethod method, string url, object body = null, string user = "admin")
    {
        var request = new HttpRequestMessage(method, "/api/app/" + url)
        {
            Content = body is string json ? new StringContent(json, Encoding.UTF8, "application/json") : body == null ? null : JsonContent.Create(body)
        };
        if (user != null)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", user);
        }
        return await Factory.CreateClient().SendAsync(request);
    }

    protected async Task<JsonElement> Json(HttpMethod method, string url, object body = null)
    {
        var response = await Call(method, url, body);
        // The failure message shows the method, url and numeric status code.
        Assert.True(response.IsSuccessStatusCode, $"{method} {url}: {(int)response.StatusCode}");
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    /// <summary>
    /// Calls an admin service and returns Data, asserting Status is Success.
    /// </summary>
    protected async Task<JsonElement> Admin(HttpMethod method, string url, object body = null)
    {
        var response = await Json(method, url, body);
        Assert.True(response.GetProperty("status").GetInt32() == 1, response.ToString());
        return response.GetProperty("data");
    }

    protected static string Id(JsonElement element) => element.GetProperty("id").GetString();
}
