/*
 * Runs the real application host against a SQLite file private to each instance, seeds rows
 * through the host's own EwcDbContext and calls the records API over HTTP. Dispose stops the host,
 * clears the connection pools, then deletes the file.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.Ewc.Tests;

/// <summary>Each test runs the real host on a fresh SQLite file.</summary>
public abstract class EwcTestBase : IDisposable
{
    /// <summary>
    /// A new GUID per instance keeps tests from sharing a database file.
    /// </summary>
    private readonly string _database = $"{Path.GetTempPath()}ewc-{Guid.NewGuid():N}.db";
    protected readonly WebApplicationFactory<Program> Factory;

    protected EwcTestBase() => Factory = new WebApplicationFactory<Program>()
        .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={_database}"));

    protected Task<T> Get<T>(string url) => Factory.CreateClient().GetFromJsonAsync<T>("/api/ewc/records/" + url);

    /// <summary>
    /// A null body sends the request with no content.
    /// </summary>
    protected Task<HttpResponseMessage> Send(HttpMethod method, string url, object body = null) => Factory.CreateClient()
        .SendAsync(new HttpRequestMessage(method, "/api/ewc/records/" + url) { Content = body == null ? null : JsonContent.Create(body) });

    protected async Task<T> Post<T>(string url, object body) => await (await Send(HttpMethod.Post, url, body)).Content.ReadFromJsonAsync<T>();

    protected void Seed(params object[] rows)
    {
        using var scope = Factory.Services.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<EwcDbContext>();
        dbContext.AddRange(rows);
        dbContext.SaveChanges();
    }

    public void Dispose()
    {
        Factory.Dispose();
        // Pooled connections can keep the file open, so the pools are cleared before the file is
        // deleted.
        SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }
}
